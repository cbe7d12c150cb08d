/// <summary>
/// Curve direction of a track piece; rr and RR are two directions.
/// </summary>
public enum DriveType {
	none, fl, fr, rl, rr, RR
}
