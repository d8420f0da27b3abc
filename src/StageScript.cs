using UnityEngine;

/// <summary>
/// The stage of a round. The gameplay that fills score and isLostLevel is not part of these scripts.
/// </summary>
public class StageScript : MonoBehaviour {

	public float score;
	public bool isLostLevel;
	public int gameType;

	void Start () {
		gameType = GlobalScript.Instance.getGameType();
	}

	// The round is over: the stage takes no further part in the frames.
	public void stopGame() {
		enabled = false;
	}
}
