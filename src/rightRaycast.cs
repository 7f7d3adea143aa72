/*
 * Mirrors the left-side detector: each frame a 13-unit ray is cast to this object's local right
 * from its position plus frontoffSets, and a hit on a collider tagged "crash" replaces heli with
 * Effect debris that keeps heli's velocity and gets a random spin.
 */
using UnityEngine;

public class rightRaycast : MonoBehaviour
{
    RaycastHit hit, lefthit, ritehit,backhit;
    Ray ray;
    public GameObject Effect;
    public GameObject heli;
    public GameObject Cam;
    public Vector3 frontoffSets;
    public Vector3 leftoffSets;
    public Vector3 riteoffSets;
    public Vector3 backoffSets;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


        // TransformDirection ignores scale, so the debug ray is drawn 13 units long, matching the
        // cast distance.
        Vector3 fwd = transform.TransformDirection(Vector3.right * 13.0f);
        Debug.DrawRay(transform.position + frontoffSets, fwd, Color.red);
        if (Physics.Raycast(transform.position + frontoffSets, fwd, out hit, 13.0f) && hit.collider.tag == "crash")
        {
            Dead();
            

        }

    }
    void Dead()
    {

        if (Effect && heli)
        {
            GameObject chunks = (GameObject)Instantiate(Effect, heli.transform.position, heli.transform.rotation);

            if (heli.GetComponent<Rigidbody>() && chunks.GetComponent<Rigidbody>())
            {

                chunks.GetComponent<Rigidbody>().velocity = heli.GetComponent<Rigidbody>().velocity;
                // Integer Random.Range gives a factor from 100 to 1999 on Euler angles of 0 to 360
                // each.
                chunks.GetComponent<Rigidbody>().AddTorque((Random.rotation.eulerAngles) * Random.Range(100, 2000));

            }

        }
        Destroy(heli.gameObject);



    }
}
