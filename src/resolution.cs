using UnityEngine;

public class resolution : MonoBehaviour {
	
	public CanvasGroup Insruction;
	// Use this for initialization
	void Start () 
	{
		// Fixed width-to-height ratio, e.g. 600 by 1000, whatever the screen.
		camera.aspect = 0.6f;
		// An unset key reads 0, so the overlay shows on the first run.
		if (PlayerPrefs.GetInt("HideInstruction") == 1)
		{
			Insruction.active = false;
			Insruction.alpha = 0;
			GameObject.FindGameObjectWithTag ("Instruction").GetComponent<SpriteRenderer>().enabled =false;
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
