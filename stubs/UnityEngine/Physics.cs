// Stand-in for the Unity engine: colliders, rigidbodies, collisions, raycasts and cameras. There is
// no physics simulation. A BoxCollider is an axis-aligned box: its center and size, scaled by its
// transform, rotation ignored. A ray finds the nearest enabled collider on an active object;
// colliders that hold the ray's origin are not hit, as in Unity.
//
// Camera projection: the screen is pixelWidth x pixelHeight (800 x 480) with its origin at the
// bottom left. A screen point (px, py) makes the ray from the camera's position along
// forward + right * sx + up * sy, where sx = (px - 400) / 240 * tan(fieldOfView / 2) and
// sy = (py - 240) / 240 * tan(fieldOfView / 2); WorldToScreenPoint is its inverse.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool isEnabled = true;

		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal bool Intersect(Ray ray, out float distance)
		{
			distance = 0f;
			Vector3 c = transform.TransformPoint(center);
			Vector3 s = Vector3.Scale(size, transform.lossyScale);
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] min = { c.x - Math.Abs(s.x) / 2, c.y - Math.Abs(s.y) / 2, c.z - Math.Abs(s.z) / 2 };
			float[] max = { c.x + Math.Abs(s.x) / 2, c.y + Math.Abs(s.y) / 2, c.z + Math.Abs(s.z) / 2 };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < min[i] || o[i] > max[i]) return false;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near < 0f) return false;
			distance = near;
			return true;
		}
	}

	public class CharacterController : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;

		/// <summary>Without a simulation, the torque simply adds to the angular velocity.</summary>
		public void AddTorque(Vector3 torque) { angularVelocity += torque; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	/// <summary>Built by the host when it delivers OnCollisionEnter or OnCollisionExit.</summary>
	public class Collision
	{
		public Collision(Collider collider) { this.collider = collider; }

		public Collider collider { get; private set; }
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	/// <summary>Built by the host when it delivers OnControllerColliderHit.</summary>
	public class ControllerColliderHit
	{
		public ControllerColliderHit(Collider collider) { this.collider = collider; }

		public Collider collider { get; private set; }
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			bool found = false;
			foreach (BoxCollider box in Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<BoxCollider>()))
			{
				if (box.enabled && box.Intersect(ray, out float d) && d <= best)
				{
					best = d;
					found = true;
					hitInfo = new RaycastHit { collider = box, distance = d, point = ray.origin + ray.direction * d };
				}
			}
			return found;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public int pixelWidth { get { return 800; } }
		public int pixelHeight { get { return 480; } }

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				return GameObject.FindGameObjectsWithTag("MainCamera").SelectMany(g => g.GetComponents<Camera>()).FirstOrDefault(c => c.enabled);
			}
		}

		float Tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float sx = (position.x - pixelWidth / 2f) / (pixelHeight / 2f) * Tan;
			float sy = (position.y - pixelHeight / 2f) / (pixelHeight / 2f) * Tan;
			return new Ray(transform.position, transform.forward + transform.right * sx + transform.up * sy);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = pixelHeight / 2f;
			return new Vector3(pixelWidth / 2f + local.x / local.z / Tan * half, half + local.y / local.z / Tan * half, local.z);
		}
	}
}
