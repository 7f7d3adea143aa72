/*
 * When no LootAtObject is assigned, it defaults to the root of this object's hierarchy.
 */
using UnityEngine;

public class AS_RagdollReplace : MonoBehaviour
{
	public GameObject LootAtObject;
	
	void Start ()
	{
		if (LootAtObject == null) LootAtObject = transform.root.gameObject;
	}
}
