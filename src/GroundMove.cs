/*
 * Slides this object left at 1.9 units per second on each physics step.
 */
using UnityEngine;

public class GroundMove : MonoBehaviour {

	float speed = -1.9f;
	void Start () {
	
	}


	void FixedUpdate()
	{
		Vector3 position = transform.position;
		position.x += speed * Time.deltaTime;
		transform.position = position;
	}

			
}
