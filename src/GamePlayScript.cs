/*
 * Creates an inactive template object holding a Timer, then clones it through gametime with a
 * duration of 12 seconds.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour
{

    GameObject timer;
    Timer templateTimer;

    // Use this for initialization
    void Start()
    {
        timer = new GameObject("timerForgame");
        templateTimer = timer.AddComponent<Timer>();
        timer.SetActive(false);
        gametime(12);
        templateTimer.Start();

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Clones the template, activates the clone and gives its Timer the given duration in seconds.
    /// </summary>
    Timer gametime(int seconds)
    {
        GameObject timerObject = (GameObject)Instantiate(timer, Vector3.zero, Quaternion.identity);
        timerObject.SetActive(true);
        Timer gameTimer = timerObject.GetComponent<Timer>();
        gameTimer.SetTimeDuration(seconds);
        return gameTimer;
    }
}
