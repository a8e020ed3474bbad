/*
 * Tracks a static score, adding 10 per point and raising the high score, which is loaded from
 * PlayerPrefs on Start and saved on OnDestroy.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    public  static int score = 0;
    public  static int highscore;
    public static int i;

    public static void AddPoint() 
    {
        // i stops rising at 8.
        if (i < 8)
        {
            i++;

        }
        score += 10;

        if (score > highscore)
        {



            highscore = score;
        }

    }
    void Start()
    {

        highscore = PlayerPrefs.GetInt("HighScore");


    }

    void OnDestroy()
    {
        PlayerPrefs.SetInt("HighScore", highscore);
    }


    void Update()
    {


        guiText.text = "" + score;
    }
}
