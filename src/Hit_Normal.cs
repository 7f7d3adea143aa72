/*
 * Plays hit audio at the impact point and runs the base hit handling without applying any damage.
 */
using UnityEngine;

public class Hit_Normal : AS_BulletHiter 
{
	public override void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		AddAudio(hit.point);
		
		
		base.OnHit(hit, bullet);
	}
}
