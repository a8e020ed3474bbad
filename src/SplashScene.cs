using UnityEngine;
using System.Collections;

public class SplashScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(go ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator go()
	{
		// Waits three scaled seconds, so a zero timeScale would stall the load.
		yield return new WaitForSeconds (3f);
		Application.LoadLevel ("ZooScene");
	}
}
