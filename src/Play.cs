/*
 * Starts play from the start camera, either showing instructions or running a 3, 2, 1 countdown
 * that enables the main camera and sets AirCraft.start, and it toggles pause through
 * Time.timeScale. PlayGame sets the static Clicked flag, which HideCredit reads, and PlayGame and
 * PUASE both start the go coroutine, guarded by countingDown.
 */
using UnityEngine;
using System.Collections;


public class Play : MonoBehaviour
{
    public AudioSource Audio;
    public static bool Clicked = false;
    public CanvasGroup Instruction;
    public CanvasGroup play;
    public CanvasGroup Pause;
    bool countingDown;
    

    public void PlayGame()
    {
        Audio.Play();

        GameObject.FindGameObjectWithTag("StartCamera").camera.enabled = false;

        // Any stored value other than 1, including the 0 returned when the key is missing, takes
        // the instruction path, which neither starts the countdown nor sets timeScale.
        if (PlayerPrefs.GetInt("HideInstruction") != 1)
        {
           
            GameObject.FindGameObjectWithTag("SecondCamera").camera.enabled = true;
            Instruction.alpha = 1;
        }
        else
        {
            
            GameObject.FindGameObjectWithTag("ThirdCamera").camera.enabled = true;

            // timeScale must be 1 before the coroutine starts, because WaitForSeconds counts
            // scaled time and would never finish at 0.
            Time.timeScale = 1;
            StartCoroutine(go());
            GameObject.FindGameObjectWithTag("Score").GetComponent<GUIText>().enabled = true;
        }
        Clicked = true;
    }
    public void HideHighScore()
    {
        GameObject.FindGameObjectWithTag("HighScore").GetComponent<GUIText>().enabled = false;

    }
    /// <summary>
    /// Resuming reruns the countdown, which switches ThirdCamera to Camera and sets AirCraft.start
    /// again; a countdown that is still running goes on instead.
    /// </summary>
    public void PUASE()
    {
        if (Time.timeScale == 0)
        {
            if (!countingDown) StartCoroutine(go());
            Time.timeScale = 1;
            play.active = false;
            play.alpha = 0;
            Pause.active = true;
            Pause.alpha = 1;

        }
        else
        {

            // At timeScale 0, the scaled waits of a running countdown stall until play resumes.
            Time.timeScale = 0;
            play.active = true;
            play.alpha = 1;
            Pause.active = false;
            Pause.alpha = 0;

        }


    }
    IEnumerator go()
    {
        countingDown = true;
        // Four 0.5 s waits make the countdown last 2 seconds of scaled time before the main camera
        // switches on.
        yield return new WaitForSeconds(0.5f);
        GameObject.FindGameObjectWithTag("3").GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        GameObject.FindGameObjectWithTag("3").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.FindGameObjectWithTag("2").GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        GameObject.FindGameObjectWithTag("2").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.FindGameObjectWithTag("1").GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        GameObject.FindGameObjectWithTag("1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.FindGameObjectWithTag("ThirdCamera").camera.enabled = false;
        GameObject.FindGameObjectWithTag("Camera").camera.enabled = true;
        AirCraft.start = true;
        play.alpha = 1;
        countingDown = false;


    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(3);

    }
}
