using UnityEngine;

public class HideButton : MonoBehaviour {

	// Use this for initialization
	public CanvasGroup a;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Once Play.Clicked is set, this hides the canvas group every frame.
		if (Play.Clicked) {

			a.alpha = 0;

			a.active = false;


				}

	
	}
}
