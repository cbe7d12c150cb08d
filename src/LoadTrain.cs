using UnityEngine;

public class LoadTrain : MonoBehaviour {

	/// <summary>
	/// Level n builds row levelSuffle[n-1] of loadGameBg's trackT.
	/// </summary>
	public int[] levelSuffle;
}
