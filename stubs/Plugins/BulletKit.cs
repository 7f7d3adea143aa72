// Stand-in for the third-party bullet and action-camera kit: a bullet that flies forward and
// raycasts ahead, the objects it can hit, their health, the action camera and its presets, and the
// gun's zoom.
using UnityEngine;

/// <summary>Hooks that a bullet calls on the scene's preset; a preset moves the ActionCam.</summary>
public class AS_ActionPreset : MonoBehaviour
{
	public AS_ActionCamera ActionCam;

	public virtual void Shoot(GameObject bullet) { }
	public virtual void FirstDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point) { }
	public virtual void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point) { }
	public virtual void TargetHited(AS_Bullet bullet, AS_BulletHiter target, Vector3 point) { }
}

/// <summary>
/// Follows ObjectFollowing at the offset it was set at and, while in action, looks at ObjectLookAt.
/// ActionBullet and the slow motions last for real (unscaled) seconds.
/// </summary>
public class AS_ActionCamera : MonoBehaviour
{
	public bool InAction;
	public bool Follow;
	public bool HitTarget;
	public bool Detected;
	public GameObject ObjectLookAt;
	public GameObject ObjectFollowing;
	public float Length = 5f;
	public float LengthOffset;
	Vector3 offset;
	float actionLeft, slowLeft;

	/// <summary>Moves the camera to position; with lookNow it also turns to ObjectLookAt at once.</summary>
	public void SetPosition(Vector3 position, bool lookNow)
	{
		transform.position = position;
		if (ObjectFollowing) offset = position - ObjectFollowing.transform.position;
		if (lookNow && ObjectLookAt) transform.LookAt(ObjectLookAt.transform);
	}

	public void ActionBullet(float time)
	{
		InAction = true;
		actionLeft = time;
	}

	public void Slowmotion(float timeScale, float time)
	{
		Time.timeScale = timeScale;
		slowLeft = time;
	}

	public void SlowmotionNow(float timeScale, float time) { Slowmotion(timeScale, time); }

	void LateUpdate()
	{
		if (Follow && ObjectFollowing) transform.position = ObjectFollowing.transform.position + offset;
		if (InAction && ObjectLookAt) transform.LookAt(ObjectLookAt.transform);
		if (InAction && (actionLeft -= Time.unscaledDeltaTime) <= 0f) InAction = false;
		if (slowLeft > 0f && (slowLeft -= Time.unscaledDeltaTime) <= 0f) Time.timeScale = 1f;
	}
}

/// <summary>
/// Flies forward at Speed. It tells the scene's preset of the shot when it starts, of the first
/// sight of an AS_BulletHiter ahead, and of the hit; on contact it calls the hitter's OnHit and is
/// destroyed.
/// </summary>
public class AS_Bullet : MonoBehaviour
{
	public int Damage = 10;
	public int HitForce = 100;
	public float Speed = 100f;
	public float DetectRange = 50f;
	public float LifeTime = 10f;
	AS_ActionPreset preset;
	AS_BulletHiter seen;

	void Start()
	{
		preset = (AS_ActionPreset)FindObjectOfType(typeof(AS_ActionPreset));
		if (preset) preset.Shoot(gameObject);
		Destroy(gameObject, LifeTime);
	}

	void Update()
	{
		float step = Speed * Time.deltaTime;
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit, System.Math.Max(DetectRange, step)))
		{
			AS_BulletHiter target = hit.collider.GetComponent<AS_BulletHiter>();
			if (target && target != seen)
			{
				seen = target;
				if (preset) preset.FirstDetected(this, target, hit.point);
				if (preset) preset.TargetDetected(this, target, hit.point);
			}
			if (hit.distance <= step)
			{
				transform.position = hit.point;
				if (target && preset) preset.TargetHited(this, target, hit.point);
				if (target) target.OnHit(hit, this);
				Destroy(gameObject);
				return;
			}
		}
		transform.position += transform.forward * step;
	}
}

/// <summary>A part that bullets hit; RootObject is the whole body it belongs to.</summary>
public class AS_BulletHiter : MonoBehaviour
{
	public GameObject RootObject;
	public AudioClip HitSound;

	/// <summary>Plays the hit sound on this object's AudioSource.</summary>
	public void AddAudio(Vector3 point)
	{
		AudioSource source = GetComponent<AudioSource>();
		if (source && HitSound) source.PlayOneShot(HitSound);
	}

	/// <summary>The hit itself has no effect of its own; the derived hitters add theirs.</summary>
	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet) { }
}

/// <summary>Health: damage lowers hp and at 0 the object dies (it is destroyed).</summary>
public class Status : MonoBehaviour
{
	public int hp = 100;

	public void ApplyDamage(int damage, Vector3 force, int type)
	{
		if (hp <= 0) return;
		hp -= damage;
		if (hp > 0) return;
		hp = 0;
		Destroy(gameObject);
	}
}

/// <summary>The sniper gun: Zoom switches its scope view on or off.</summary>
public class GunHanddle : MonoBehaviour
{
	public bool Zoomed;

	public void Zoom(bool zoom) { Zoomed = zoom; }
}
