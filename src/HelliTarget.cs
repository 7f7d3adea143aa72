/*
 * Moves this object toward target at speed units per second. On its first collision it shows the
 * enemies and sets IsFollow on the HelliFollow of hellicopter. It then fades hellisound to about
 * one tenth of full volume.
 */
using UnityEngine;

public class HelliTarget : MonoBehaviour
{

    public Transform target;
    public Transform enmeies;
    public float speed;
    public AudioSource hellisound;
    public bool checkCol;
    public bool fadeOutMusicCheck;
    public Transform hellicopter;


    float soundVolume = 1.0f;

    // Use this for initialization
    void Start()
    {
        // The enemies stay hidden until the first collision. Both this check and the one in
        // OnCollisionEnter allow the field to be unset.
        if (enmeies)
        {
            enmeies.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // MoveTowards never moves past target, so the object stops exactly on it.
        float step = speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);

        if (fadeOutMusicCheck)
        {
            FadeOut();
        }
    }
    void OnCollisionEnter(Collision col)
    {

        Debug.Log("hit");
        // checkCol makes the reveal happen only once, though "hit" is logged for every collision.
        if (!checkCol)
        {
            checkCol = true;
            fadeOutMusicCheck = true;
            if (enmeies)
            {
                enmeies.gameObject.SetActive(true);
            }
            if (hellicopter)
            {
                hellicopter.gameObject.GetComponent<HelliFollow>().IsFollow = true;

            }
        }
    }

    void FadeOut()
    {
        if (soundVolume > 0.1f)
        {
            // Drops by 0.2 per second from 1.0, reaching 0.1 or below after about 4.5 seconds,
            // after which the fade stops.
            soundVolume -= 0.2f * Time.deltaTime;
            hellisound.volume = soundVolume;
        }
        else
            fadeOutMusicCheck = false;
    }
}
