/*
 * Dismisses the credit screen on Space or a new touch by hiding the sprite tagged credit and
 * making the canvas group fully visible.
 */
using UnityEngine;

public class HideCredit : MonoBehaviour
{


    public CanvasGroup canvas;
    public CanvasGroup Closecanvas;
    bool creditShown = true;

    void Update()
    {
        // After PlayGame sets Clicked, input here is ignored and this screen no longer changes.
        if (Play.Clicked == false)
        {
            // Because && binds tighter than ||, the touch phase is read only when at least one
            // touch exists.
            if (Input.GetKeyDown(KeyCode.Space) || Input.touchCount >0 && Input.GetTouch(0).phase == TouchPhase.Began)
            {
                GameObject.FindGameObjectWithTag("credit").GetComponent<SpriteRenderer>().enabled = false;
                canvas.alpha = 1;
                canvas.active = true;
                creditShown = false;


            }
        }
    }
    public void Hide()
    {
       
       
    }


    public void ShowButtons()
    {
       
    }


    public void HideCloseButton()
    {
        Closecanvas.alpha = 0;
    }
  

}
