/*
 * On its first collision, it turns on player movement on target and makes its own Rigidbody
 * kinematic. Three seconds later it disables the HelliRotor on target2. It also lowers soundVolume
 * over time.
 */
using UnityEngine;
using System.Collections;

public class HelliFollow : MonoBehaviour
{
    public Transform target;
    public Transform target2;
    public Transform enemy;
    public Transform mySelf;
    public float speed;
    public bool isFollow;
    float distance;
    public bool checkCol;
    public bool fadeOutMusicCheck;
    bool colCheck;
    float soundVolume = 1.0f;


    /// <summary>
    /// Read and written by HelliTarget when its first collision occurs.
    /// </summary>
    public bool IsFollow
    {
        get
        {
            return isFollow;
        }
        set
        {
            isFollow = value;
        }
    }

    void Start()
    {
        mySelf = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (fadeOutMusicCheck)
        {
            FadeOut();
        }
    }
    void OnCollisionEnter(Collision col)
    {
        // colCheck makes this run only once, however many collisions follow.
        if (!colCheck)
        {
            colCheck = true;
            target.gameObject.GetComponent<FPSInputController>().enabled = true;
            fadeOutMusicCheck = true;
            // The string overload passes 3 as the wait in seconds to HelliFanOff.
            StartCoroutine("HelliFanOff", 3f);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }
    }
    IEnumerator HelliFanOff(float t)
    {
        yield return new WaitForSeconds(t);
        target2.gameObject.GetComponent<HelliRotor>().enabled = false;
    }


    /// <summary>
    /// Lowers soundVolume by 0.2 per second, so it goes from 1.0 to 0.1 or below in about 4.5
    /// seconds, then clears the flag.
    /// </summary>
    void FadeOut()
    {
        if (soundVolume > 0.1f)
        {
            soundVolume -= 0.2f * Time.deltaTime;

        }
        else
            fadeOutMusicCheck = false;
    }
}
