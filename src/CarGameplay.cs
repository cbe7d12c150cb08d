using UnityEngine;

public class CarGameplay : MonoBehaviour {

	/// <summary>
	/// The level being played, counting from 1.
	/// </summary>
	public int currentlevel;
}
