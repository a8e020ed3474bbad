/*
 * Disables the camera tagged Camera, shows this object's sprite and freezes game time so play
 * waits on the start screen.
 */
using UnityEngine;

public class StartScreen : MonoBehaviour {
	
	bool SawOnce = false;

	
	public Texture2D Play;
	public Texture2D credits;
	bool  died;
	public GUIStyle Strech;
	public Camera MainCamera;
	public Camera StartCamera;
	bool clicked = false;
	int i;
	// Use this for initialization
	void Start () 
	{
		GameObject.FindGameObjectWithTag ("Camera").camera.enabled = false;
		i = 1;
		if(!SawOnce)
		{
			this.GetComponent<SpriteRenderer> ().enabled = true;
			// Time stays at zero until hidehow's countdown sets it back to 1.
			Time.timeScale = 0;
		}
		SawOnce = true;
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnGUI()
	{

	}
}
