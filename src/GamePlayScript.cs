using UnityEngine;

public class GamePlayScript : MonoBehaviour
{

    GameObject timer;
    Timer t;

    // Use this for initialization
    void Start()
    {
        timer = new GameObject("timerForgame");
        t = timer.AddComponent<Timer>();
        timer.SetActive(false);
        gametime(12);
        t.Start();

    }

    // Update is called once per frame
    void Update()
    {
    }

    Timer gametime(int t)
    {
        GameObject chk = (GameObject)Instantiate(timer, Vector3.zero, Quaternion.identity);
        chk.SetActive(true);
        Timer ck = chk.GetComponent<Timer>();
        ck.SetTimeDuration(t);
        return ck;
    }
}
