/*
 * A behaviour with no methods; its one static flag, lifeBarChecker, is shared by every instance.
 */
using UnityEngine;

public class charterstop : MonoBehaviour {

	public static bool lifeBarChecker;
}
