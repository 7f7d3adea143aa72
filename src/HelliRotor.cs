using UnityEngine;

public class HelliRotor : MonoBehaviour
{
    public float rotationsPerMinute;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0, 6.0f * rotationsPerMinute * Time.deltaTime, 0));
    }
}
