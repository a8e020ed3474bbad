/*
 * Adds a point when a Player-tagged collider enters this trigger while AirCraft.kill is false.
 */
using UnityEngine;

public class ScorePoint : MonoBehaviour {


    void OnTriggerEnter2D (Collider2D collider){
	
	if (AirCraft.kill==false && collider.tag == "Player") {
			
		Score.AddPoint();
		}
	}
}
