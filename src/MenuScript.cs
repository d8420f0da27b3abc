/*
 * Hides the persistent ad banner on start, fixes the camera aspect at 0.6, and quits when Escape
 * is pressed.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	
	public bool onMore;

	// Use this for initialization
	void Start () {

		GameObject.Find("GlobalObject").GetComponent<GlobalScript>().hideBanner();
		Camera.main.aspect = 0.6f;
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}
}
