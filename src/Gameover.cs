using UnityEngine;

/// <summary>
/// Copies the camera position every frame; OnGUI draws nothing.
/// </summary>
public class Gameover : MonoBehaviour {

	float X ;
	float Y;

	
	// Update is called once per frame
	void Update () {
	
	X = camera.transform.position.x;
	Y = camera.transform.position.y;


	}


	void OnGUI()
	{





	}
}
