/*
 * Button handlers: Show reveals the credit-tagged sprite with sound, while the others hide the
 * button group and fade in the close button.
 */
using UnityEngine;

public class ShowCredit : MonoBehaviour
{
	
	public CanvasGroup canvas;
	public CanvasGroup closecanvas;
	public AudioSource Audio;
	
	public void Show()
	{
		GameObject.FindGameObjectWithTag ("credit").GetComponent<SpriteRenderer>().enabled = true;
		Audio.Play ();
	}
	public void HideButtons()
	{
		canvas.alpha = 0;
		canvas.active = false;
	}
	public void ShowCloseButton()
	{
		closecanvas.alpha = 1;
	}
}
