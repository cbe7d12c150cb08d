// The engine's part, played by hand: builds the scene as the editor would hold it, starts it as
// Unity does when play begins, and prints what the level built. It holds no game logic.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The scene: a GameObject carrying loadGameBg, CarGameplay and LoadTrain, marker parents a to h
/// with their children, and prefab sets a to h.
/// </summary>
public class trackScene {

	// Children of each marker parent and prefabs of each set, a to h: enough for every code in trackT.
	static readonly int[] markerCount = { 57, 36, 3, 14, 53, 0, 0, 8 };
	static readonly int[] prefabCount = { 3, 5, 1, 1, 6, 0, 0, 7 };
	// Speed sign faces in slot order.
	static readonly string[] faces = { "10", "30", "40", "50", "60", "80", "100", "120", "other" };

	public loadGameBg loader;
	readonly List<GameObject> markers = new List<GameObject> ();
	readonly List<GameObject> prefabs = new List<GameObject> ();

	/// <summary>
	/// Clears the scene and builds a new one for the given level and levelSuffle.
	/// </summary>
	public static trackScene build (int level, int[] levelSuffle) {
		foreach (GameObject old in Object.FindObjectsOfType<GameObject> ())
			Object.Destroy (old);
		trackScene scene = new trackScene ();
		GameObject game = new GameObject ("game");
		scene.loader = game.AddComponent<loadGameBg> ();
		game.AddComponent<CarGameplay> ().currentlevel = level;
		game.AddComponent<LoadTrain> ().levelSuffle = levelSuffle;
		scene.loader.trackpathNumber = new GameObject [markerCount.Length];
		for (int p = 0; p < markerCount.Length; p++) {
			string letter = "abcdefgh".Substring (p, 1);
			GameObject parent = scene.loader.trackpathNumber [p] = new GameObject ("markers " + letter);
			scene.markers.Add (parent);
			for (int i = 0; i < markerCount [p]; i++) {
				GameObject marker = new GameObject ("marker " + letter + " " + i);
				marker.transform.SetParent (parent.transform);
				marker.transform.position = new Vector3 (i, p, -i);
				marker.transform.rotation = new Quaternion (0, MathF.Sin (i * 0.1f), 0, MathF.Cos (i * 0.1f));
				marker.transform.localScale = new Vector3 (i % 2 == 0 ? 1 : -1, 2, i % 3 == 0 ? -1 : 1);
				scene.markers.Add (marker);
			}
			GameObject[] set = new GameObject [prefabCount [p]];
			for (int k = 0; k < set.Length; k++)
				set [k] = scene.prefab (letter + k);
			typeof (loadGameBg).GetField (letter).SetValue (scene.loader, set);
		}
		return scene;
	}

	GameObject prefab (string name) {
		GameObject piece = new GameObject (name);
		Stoper stoper = piece.AddComponent<Stoper> ();
		stoper.stopBoard = part ("stop board", piece);
		stoper.crossing = part ("crossing", piece);
		stoper.speedSign = part ("speed sign", piece);
		stoper.speedSign.AddComponent<Renderer> ();
		stoper.speedMat = faces.Select (f => new Material { name = f }).ToArray ();
		prefabs.Add (piece);
		return piece;
	}

	static GameObject part (string name, GameObject piece) {
		GameObject g = new GameObject (name);
		g.transform.SetParent (piece.transform);
		return g;
	}

	/// <summary>
	/// The pieces in the scene, in the order they were placed; the prefabs are left out.
	/// </summary>
	public Stoper[] pieces () {
		return Object.FindObjectsOfType<Stoper> ().Where (s => !prefabs.Contains (s.gameObject)).ToArray ();
	}

	public int markersLeft () {
		return Object.FindObjectsOfType<GameObject> ().Count (markers.Contains);
	}

	/// <summary>
	/// Arguments: the level (currentlevel), then the entries of levelSuffle.
	/// </summary>
	static void Main (string[] args) {
		trackScene scene = build (int.Parse (args [0]), args.Skip (1).Select (int.Parse).ToArray ());
		scene.loader.gameObject.SendMessage ("Start");
		foreach (Stoper s in scene.pieces ()) {
			Material face = s.speedSign.GetComponent<Renderer> ().material;
			Console.WriteLine (s.gameObject.name + ": position " + s.transform.position + " rotation " + s.transform.rotation
				+ " scale " + s.transform.localScale + "; stop " + s.stopBoard.activeSelf + ", crossing " + s.crossing.activeSelf
				+ ", speed sign " + s.speedSign.activeSelf + ", face " + (face == null ? "none" : face.name)
				+ "; trainDrive " + s.trainDrive + ", dualCurve " + s.dualCurve);
		}
		Console.WriteLine ("markers left: " + scene.markersLeft ());
	}
}
