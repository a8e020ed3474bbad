using UnityEngine;

/// <summary>
/// Keeps this AudioSource playing the microphone clip and restarts a one-second recording whenever
/// there is no clip or it is not ready.
/// </summary>
public class Audio : MonoBehaviour {

	float y = 2f;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
			
		if (audio.isPlaying) {
		} 
		else if(audio.clip != null && audio.clip.isReadyToPlay) {
			audio.Play();
		} 
		else {
			audio.clip = Microphone.Start(null ,false , 1, 44100);
		}

	
		if(y > 100)
		{
			
			Vector3 position = this.transform.position;
	
			position = Vector3.ClampMagnitude(position , 10.0f);
			this.transform.position = position;
		
		}
	}
}
