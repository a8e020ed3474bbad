/*
 * Moves objects found by tag along x every physics step, each tag group at its own speed, and
 * stops them all while AirCraft.kill is set.
 */
using UnityEngine;

public class clouud : MonoBehaviour {

	public float speed1;
	public float speed2 = -0.035f,speed3 = -0.055f, speed4 = 0.15f, speed5 = 0.07f;
	private GameObject[] a,b,c,d,e;
	int i;
	
	void Start () {
		a = GameObject.FindGameObjectsWithTag ("cloud1");
		b = GameObject.FindGameObjectsWithTag ("cloud2");
		c = GameObject.FindGameObjectsWithTag ("cloud3");
		d = GameObject.FindGameObjectsWithTag ("wave");
	}
	
	// Update is called once per frame
	void Update () {
		// Speeds are reassigned every frame, so Inspector values for speed2 to speed4 are
		// overwritten; speed1 is zero in both branches.
		if(AirCraft.kill)
		{
			speed1 = 0;
			speed2 = 0;
			speed3 = 0;
			speed4 = 0;
		}
		else
		{
			speed1 = 0;
			speed2 = -0.035f;
			speed3 = -0.055f;
			speed4 = 0.15f;
		}
	}
	void FixedUpdate()
	{
		if(i<51)
		{
			i = i+1;
		}
		foreach(GameObject cloud in a)
		{
			Vector3 cloudpos = cloud.transform.position;
			cloudpos.x = cloudpos.x + speed1 * Time.deltaTime;
			cloud.transform.position = cloudpos;		
		}
		foreach(GameObject cloud in b)
		{
			Vector3 cloudpos = cloud.transform.position;
			// The offset per step is speed times the fixed step, e.g. -0.035 × 0.02 = -0.0007
			// units for cloud2.
			cloudpos.x = cloudpos.x + speed2 * Time.deltaTime;
			cloud.transform.position = cloudpos;		
		}
		foreach(GameObject cloud in c)
		{
			Vector3 cloudpos = cloud.transform.position;
			cloudpos.x = cloudpos.x + speed3 * Time.deltaTime;
			cloud.transform.position = cloudpos;
			
		}
		foreach(GameObject wave in d)
		{
			Vector3 wavepos = wave.transform.position;
			wavepos.x = wavepos.x + speed3 * Time.deltaTime;
			wave.transform.position = wavepos;
		}

	}
}
