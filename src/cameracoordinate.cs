using UnityEngine;

public class cameracoordinate : MonoBehaviour {

	/// <summary>
	/// Static, so with several instances the one updated last wins.
	/// </summary>
	public static float X, Y;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		X = this.transform.position.x;
		Y = this.transform.position.y;

	}
}
