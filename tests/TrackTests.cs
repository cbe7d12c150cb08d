/*
 * Tests drive loadGameBg through scenes from trackScene.build, which first destroys every live
 * GameObject, so each test starts from a fresh scene. A test either sends Start, which builds the
 * level's row of trackT, or swaps in its own row and calls loadTrack directly. It then reads back
 * the placed Stoper pieces in placement order, with the prefabs left out.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests {

	// Builds the level from a row of the test's own codes.
	static Stoper[] load (params string[] codes) {
		// Level 1 with levelSuffle {0} points at row 0, the single row that replaces trackT next.
		trackScene scene = trackScene.build (1, new int[] { 0 });
		scene.loader.trackT = new string[][] { codes };
		scene.loader.loadTrack ();
		return scene.pieces ();
	}

	static string face (Stoper piece) {
		return piece.speedSign.GetComponent<Renderer> ().material.name;
	}

	[Fact]
	public void startBuildsTheLevelsRowOnItsMarkers () {
		trackScene scene = trackScene.build (2, new int[] { 0, 4 });
		string[] row = scene.loader.trackT [4];
		// ToArray resolves the markers before Start, since the level removes them from the scene.
		// For example, "a_0_26_…" splits to letter a, which is parent 0, and child 26.
		Transform[] markers = row.Select (code => code.Split ('_')).Select (s =>
			scene.loader.trackpathNumber ["abcdefgh".IndexOf (s [0])].transform.GetChild (int.Parse (s [2]))).ToArray ();

		scene.loader.gameObject.SendMessage ("Start");

		Stoper[] pieces = scene.pieces ();
		Assert.Equal (row.Length, pieces.Length);
		for (int i = 0; i < row.Length; i++) {
			Transform marker = markers [i], piece = pieces [i].transform;
			Assert.Equal (marker.gameObject.name, piece.gameObject.name);
			Assert.Equal (marker.position, piece.position);
			Assert.Equal (marker.rotation, piece.rotation);
			// Markers are built with x scale 1 or -1, so the piece is expected to carry the
			// absolute x value.
			Assert.Equal (new Vector3 (Math.Abs (marker.localScale.x), marker.localScale.y, marker.localScale.z), piece.localScale);
		}
		Assert.Equal (0, scene.markersLeft ());
		Stoper sign = pieces.Single (p => p.gameObject.name == "marker a 26");
		Assert.True (sign.speedLimit && sign.speedSign.activeSelf);
		Assert.Equal (2, sign.matNmber);
		Assert.Equal ("40", face (sign));
	}

	[Fact]
	public void flagsAndSpeedFacesFollowTheCode () {
		Stoper[] pieces = load ("a_0_0_ST_RC_SP_10", "a_0_1_St_Rc_Sp", "a_0_2_st_rc_SP_30", "a_0_3_st_rc_SP_40",
			"a_0_4_st_rc_SP_50", "a_0_5_st_rc_SP_60", "a_0_6_st_rc_SP_80", "a_0_7_st_rc_SP_100", "a_0_8_st_rc_SP_120", "a_0_9_st_rc_SP_70");

		Assert.True (pieces [0].stoper && pieces [0].RoadCrossing && pieces [0].speedLimit);
		Assert.False (pieces [1].stoper || pieces [1].RoadCrossing || pieces [1].speedLimit);
		// Uppercase SP turns the sign on. The values 10 to 120 take slots 0 to 7, and 70 is not
		// among them, so it falls to slot 8, "other", while TrainSpeedLimit keeps "70".
		Assert.Equal (new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, pieces.Where (p => p.speedLimit).Select (p => p.matNmber));
		Assert.Equal ("70", pieces [9].TrainSpeedLimit);
	}

	[Fact]
	public void curvesTakeTheirDirectionAndDualFlag () {
		Stoper[] pieces = load ("e_0_0_st_rc_sp_fl", "e_0_1_st_rc_sp_fr", "e_0_2_st_rc_sp_rl", "e_0_3_st_rc_sp_rr",
			"e_0_4_st_rc_sp_RR", "e_0_5_st_rc_sp_Fl", "c_0_0_st_rc_sp_fl", "h_0_0_st_rc_sp_fl");

		// "Fl" matches no direction and gives none. Only the pieces from sets c and h are expected
		// to get dualCurve.
		Assert.Equal (new DriveType[] { DriveType.fl, DriveType.fr, DriveType.rl, DriveType.rr, DriveType.RR, DriveType.none,
			DriveType.fl, DriveType.fl }, pieces.Select (p => p.trainDrive));
		Assert.Equal (new bool[] { false, false, false, false, false, false, true, true }, pieces.Select (p => p.dualCurve));
	}

	[Fact]
	public void pieceShowsOnlyItsFlaggedPartsAndLeavesThePrefab () {
		trackScene scene = trackScene.build (1, new int[] { 0 });
		Stoper prefab = scene.loader.a [0].GetComponent<Stoper> ();
		// With the prefab's parts switched off first, any part shown on the copy must have been
		// switched on by the copy's own setup.
		prefab.stopBoard.SetActive (false);
		prefab.crossing.SetActive (false);
		prefab.speedSign.SetActive (false);
		scene.loader.trackT = new string[][] { new string[] { "a_0_0_ST_RC_SP_50", "a_1_1_st_rc_sp" } };

		scene.loader.loadTrack ();

		Stoper[] pieces = scene.pieces ();
		Assert.True (pieces [0].stopBoard.activeSelf && pieces [0].crossing.activeSelf && pieces [0].speedSign.activeSelf);
		Assert.Equal ("50", face (pieces [0]));
		Assert.False (prefab.stopBoard.activeSelf || prefab.crossing.activeSelf || prefab.speedSign.activeSelf);
		Assert.Null (prefab.speedSign.GetComponent<Renderer> ().material);
		Assert.False (pieces [1].stopBoard.activeSelf || pieces [1].crossing.activeSelf || pieces [1].speedSign.activeSelf);
	}

	[Fact]
	public void prefabWithoutStoperOrCurveWithoutDirectionThrows () {
		trackScene scene = trackScene.build (1, new int[] { 0 });
		// This prefab has no Stoper component.
		scene.loader.a [0] = new GameObject ("bare");
		scene.loader.trackT = new string[][] { new string[] { "a_0_0_st_rc_sp" } };
		Assert.Throws<NullReferenceException> (() => scene.loader.loadTrack ());

		// Each code here stops after the sp flag and names no direction for a curve set, so the
		// load is expected to throw.
		foreach (string code in new string[] { "c_0_0_st_rc_sp", "e_0_0_st_rc_sp", "h_0_0_st_rc_sp" })
			Assert.Throws<IndexOutOfRangeException> (() => load (code));
	}
}
