using UnityEngine;

public class HighScoreScript : MonoBehaviour {

	// Use this for initialization
	int HighScore ;
	void Start () {

	
		// The value is read once at Start and is 0 when no score has been saved. The label hides
		// on the first space or touch.
		HighScore = PlayerPrefs.GetInt("HighScore");
	}
	
	// Update is called once per frame
	void Update () {
	
		guiText.text = "top " + HighScore;

		if (Input.GetKeyDown (KeyCode.Space) || 
			(Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began)) {
						GetComponent<GUIText> ().enabled = false;
				}

	}
}
