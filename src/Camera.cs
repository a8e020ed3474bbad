/*
 * Keeps the camera's x at a fixed offset from the Player-tagged object and leaves y and z
 * unchanged.
 */
using UnityEngine;

public class Camera : MonoBehaviour {
	
	Transform player;
	float off;
	
	void Start () {
		
		GameObject PlayerObject = GameObject.FindGameObjectWithTag("Player");
		player = PlayerObject.transform;
		
		// The offset is measured once, at Start, from the scene placement.
		off = transform.position.x - PlayerObject.transform.position.x;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 pos = transform.position;
		pos.x = player.position.x + off;
		
		
		transform.position = pos;
	}
} 
