// Stand-in for the first-person input controller: the scripts switch it on and off, and Enemy2
// reads its static check (1 while the player is in the enemies' sight).
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
	public static int check;
}
