/*
 * Each frame casts a 10-unit ray along this object's local forward from its position plus
 * frontoffSets, and on hitting a collider tagged "police" disables the charterscript2 found on
 * this object or a parent.
 */
using UnityEngine;

public class policeCarDetector : MonoBehaviour
{
    RaycastHit hit, lefthit, ritehit, backhit;
    Ray ray;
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


        Vector3 fwd = transform.TransformDirection(Vector3.forward * 10.0f);
        Debug.DrawRay(transform.position + frontoffSets, fwd, Color.red);
        if(Physics.Raycast(transform.position + frontoffSets, fwd, out hit, 10.0f) && hit.collider.tag=="police")
        {

            transform.GetComponentInParent<charterscript2>().enabled = false;

        }

    }
}
