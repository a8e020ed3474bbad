/*
 * Destroys the sayzoo-tagged object at Start if start is set; Space clears start.
 */
using UnityEngine;

public class kill : MonoBehaviour {

	bool start;

	void Start()
	{
		if(start){Destroy(GameObject.FindGameObjectWithTag ("sayzoo"));}
	}
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Space))
		{start = false;}
	}
}
