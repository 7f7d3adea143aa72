/*
 * Turns an enemy toward the player and walks it forward while the player is near. With range and
 * range2 both 10, the first branch matches only at a distance of exactly 10. Between 10 and stop,
 * which defaults to 0, it turns and moves. At or below stop it only turns, and beyond 10 it does
 * nothing.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    private Transform target;

    /// <summary>
    /// In units per second: at 60 frames per second the enemy moves 0.05 units a frame.
    /// </summary>
    private float moveSpeed = 3f;
    private float rotationSpeed = 3f;

    private float range = 10f;
    private float range2 = 10f;
    float stop;

    private Transform myTransform;

    void Awake()
    {
        myTransform = transform;
    }

    void Start()
    {
        target = GameObject.FindWithTag("Player").transform;
    }

    void Update()
    {

        float distance = Vector3.Distance(myTransform.position, target.position);

        if (distance <= range2 && distance >= range)
        {
            // The rotation closes a fraction of the remaining angle, rotationSpeed times
            // deltaTime, each frame, so it turns smoothly instead of snapping.
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                              Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);

        }
        else if (distance <= range && distance > stop)
        {
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                              Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
            myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
         
        }
        else if (distance <= stop)
        {
            // Look at target
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                              Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
        }

    }

}
