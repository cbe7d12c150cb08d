using UnityEngine;

/// <summary>
/// What a track piece holds: a stop, a road crossing, a speed sign and its face, and the curve
/// that the train takes on it.
/// </summary>
public class Stoper : MonoBehaviour {

	public bool stoper, RoadCrossing, speedLimit, dualCurve;
	public DriveType trainDrive;
	public string TrainSpeedLimit;
	/// <summary>
	/// Slot in speedMat of the speed sign's face.
	/// </summary>
	public int matNmber;
	/// <summary>
	/// The piece's parts, each shown only when its flag is on.
	/// </summary>
	public GameObject stopBoard, crossing, speedSign;
	/// <summary>
	/// Faces for the speed values 10, 30, 40, 50, 60, 80, 100, 120, then any other value.
	/// </summary>
	public Material[] speedMat;

	/// <summary>
	/// Shows the parts whose flags are on and puts the face on a shown speed sign.
	/// </summary>
	public void loadIngStopperSetUp () {
		stopBoard.SetActive (stoper);
		crossing.SetActive (RoadCrossing);
		speedSign.SetActive (speedLimit);
		if (speedLimit) {
			speedSign.GetComponent<Renderer> ().material = speedMat [matNmber];
		}
	}
}
