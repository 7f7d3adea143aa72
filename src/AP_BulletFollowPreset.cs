/*
 * Drives the action camera through a bullet's flight. On firing, the camera trails the bullet; on
 * first detection, it swings to a side angle and enters slow motion. On target detection, it slows
 * further and closes in; on impact, it stops following and turns to look at the target. Each
 * override changes ActionCam first and then calls the base method.
 */
using UnityEngine;

public class AP_BulletFollowPreset : AS_ActionPreset
{
	public float ZoomMulti = 1;
	
	public override void Shoot (GameObject bullet)
	{
		// Without an ActionCam, every override returns before calling base, so the base handling
		// is skipped as well.
		if (!ActionCam) return;
		  
		 ActionCam.InAction = false;
		  
		 ActionCam.ObjectLookAt = bullet;
		 ActionCam.ObjectFollowing = bullet;
		 // Places the camera ZoomMulti units behind the bullet along its forward axis, for example
		 // 1 unit behind with the default value.
		 ActionCam.SetPosition(bullet.transform.position - bullet.transform.forward * ZoomMulti, false);
		  
		base.Shoot (bullet);
	}
	
	public override void FirstDetected (AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		if (!ActionCam) return;
		
		// The InAction check keeps a later detection from restarting the shot. The camera offset
		// is ZoomMulti to the right and twice ZoomMulti behind the bullet.
		if (!ActionCam.InAction)
		{
			 ActionCam.ObjectLookAt = bullet.gameObject;
			 ActionCam.ObjectFollowing = bullet.gameObject;
			 ActionCam.Follow = true;
			 ActionCam.SetPosition(bullet.transform.position + bullet.transform.right * ZoomMulti - bullet.transform.forward * 2 * ZoomMulti, false);
			 
			 ActionCam.ActionBullet(10);
			 ActionCam.SlowmotionNow(0.1f, 10);
		}
		
		base.FirstDetected (bullet, target, point);
	}

	public override void TargetDetected (AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		if (!ActionCam) return;
		
		if (!ActionCam.HitTarget)
		{
			 ActionCam.ObjectLookAt = bullet.gameObject;
			 ActionCam.ObjectFollowing = bullet.gameObject;
			 ActionCam.ActionBullet(10);
			 ActionCam.Slowmotion(0.01f, 2);
			 ActionCam.Follow = true;
			 // LengthOffset becomes 1 minus Length, for example Length 5 gives -4.
			 ActionCam.LengthOffset = -(ActionCam.Length - 1);
			 ActionCam.SetPosition(bullet.transform.position + bullet.transform.right * ZoomMulti - bullet.transform.forward * ZoomMulti, ActionCam.Detected);  
		}
		 
		base.TargetDetected (bullet, target, point);
	}
	
	public override void TargetHited (AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		if (!ActionCam) return;
		 
		 ActionCam.Follow = false;
		 ActionCam.ObjectFollowing = null;
		 ActionCam.ObjectLookAt = target.gameObject;
		 ActionCam.ActionBullet(3);
		 ActionCam.Slowmotion(0.05f, 1.5f);
		 // The camera keeps its current position and only turns toward the target.
		 ActionCam.SetPosition(ActionCam.transform.position, true);
		 
		base.TargetHited (bullet, target, point);
	}
}
