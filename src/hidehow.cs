/*
 * Two button handlers close the instruction screen: each hides the panel and sprite, shows the
 * countdown camera and the score text, and starts a timed countdown that hands control to the main
 * camera and sets AirCraft.start. Clicked also stores HideInstruction = 1 in PlayerPrefs, which
 * resolution reads at Start to skip the instructions on later runs.
 */
using UnityEngine;
using System.Collections;

public class hidehow : MonoBehaviour {

	bool clicked = false;
	public CanvasGroup Instruction;
	public void Clicked ()
	{
		clicked = true;
		PlayerPrefs.SetInt ("HideInstruction", 1);
		Instruction.active = false;
		Instruction.alpha = 0;
		GameObject.FindGameObjectWithTag ("Instruction").GetComponent<SpriteRenderer>().enabled =false;
		GameObject.FindGameObjectWithTag ("ThirdCamera").camera.enabled = true;
		StartCoroutine (go ());
		GameObject.FindGameObjectWithTag ("Score").GetComponent<GUIText>().enabled = true;
		
	}
	public void OkClicked()
	{
		Instruction.active = false;
		Instruction.alpha = 0;
		GameObject.FindGameObjectWithTag ("Instruction").GetComponent<SpriteRenderer>().enabled =false;
		GameObject.FindGameObjectWithTag ("ThirdCamera").camera.enabled = true;
		StartCoroutine (go ());
		GameObject.FindGameObjectWithTag ("Score").GetComponent<GUIText>().enabled = true;
	}
	IEnumerator go()
	{
		// Time is restored before the first wait because WaitForSeconds runs on scaled time and
		// StartScreen leaves timeScale at zero, so otherwise the waits would never finish.
		Time.timeScale = 1;
		yield return new WaitForSeconds (0.5f);
		// Shows 3, 2, 1 and then the sayzoo sprite for 0.5 s each, 2.5 s in all before play
		// starts.
		GameObject.FindGameObjectWithTag("3").GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds (0.5f);
		GameObject.FindGameObjectWithTag("3").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.FindGameObjectWithTag("2").GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds (0.5f);
		GameObject.FindGameObjectWithTag("2").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.FindGameObjectWithTag("1").GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds (0.5f);
		GameObject.FindGameObjectWithTag("1").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.FindGameObjectWithTag("sayzoo").GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds (0.5f);
		GameObject.FindGameObjectWithTag("sayzoo").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.FindGameObjectWithTag ("ThirdCamera").camera.enabled = false;
		GameObject.FindGameObjectWithTag ("Camera").camera.enabled = true;
		AirCraft.start = true;
	}
}
