using UnityEngine;

public class backgroundsound : MonoBehaviour {


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so the music stops as soon as this camera is switched off.
		if(!this.camera.enabled)
		{audio.Stop ();}
	}
}
