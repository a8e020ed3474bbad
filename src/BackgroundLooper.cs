/*
 * Wraps scrolling pieces: any collider not on layer 12 that enters this trigger jumps forward by
 * five of its own box widths.
 */
using UnityEngine;

public class BackgroundLooper : MonoBehaviour {

	int num = 5;
	// Use this for initialization
	void Start () {
	
	}


	void Raycasting()
	
	{

	
		 Physics2D.IgnoreLayerCollision(10 , 11);
	
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		Raycasting();
	
		if(collider.gameObject.layer != 12)	
		{

		// A width of 4 moves the piece 20 units.
		float width = ((BoxCollider2D)collider).size.x;
		Vector3 pos =  collider.transform.position;
		pos.x += width * num ;
		collider.transform.position = pos;
		}
	

	}

}
