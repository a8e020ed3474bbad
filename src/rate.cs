using UnityEngine;

public class rate : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		
	}
	
	void Awake()
	{
		// Set in Awake so the cap is already in place before any Start runs.
		Application.targetFrameRate = 300;
	}
}
