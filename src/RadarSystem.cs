/*
 * Declares an empty behaviour with no fields or methods, so adding it to an object changes
 * nothing.
 */
using UnityEngine;

public class RadarSystem : MonoBehaviour {
}
