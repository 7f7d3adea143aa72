// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with Unity's meaning for the members the scripts call. A destroyed object compares
// equal to null; Awake runs when a behaviour first sits on an active object; Start, Update,
// LateUpdate and coroutines are driven by Host.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		[NonSerialized] internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool IsDestroyed { get { return destroyed; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsDestroyed; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			return Host.Clone(source, original, position, rotation);
		}

		/// <summary>Takes effect at the end of the frame, or after t scaled seconds.</summary>
		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t) { if (obj) Host.ScheduleDestroy(obj, t); }

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		public static Object[] FindObjectsOfType(Type type)
		{
			return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		bool active = true;
		string objectTag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.owner = this;
			components.Add(t);
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is stored as a tag here, unlike Unity, which throws when the tag is not
		/// defined in its tag list.
		/// </summary>
		public string tag { get { return objectTag; } set { objectTag = value; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was && !activeInHierarchy)
				foreach (MonoBehaviour b in Subtree().SelectMany(g => g.components).OfType<MonoBehaviour>()) b.StopAllCoroutines();
			if (!was && activeInHierarchy)
				foreach (GameObject g in Subtree().Where(g => g.activeInHierarchy).ToList()) g.AwakeAll();
		}

		internal IEnumerable<GameObject> Subtree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject g in child.gameObject.Subtree()) yield return g;
		}

		internal void AwakeAll()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Host.Awake(b);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour b)
			{
				Host.behaviours.Add(b);
				if (activeInHierarchy) Host.Awake(b);
			}
			return c;
		}

		public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

		/// <summary>
		/// Every object on the way up is searched, active or not, while Unity's
		/// GetComponentInParent skips inactive objects unless told to include them.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		/// <summary>Calls the method, of any visibility, on every behaviour of this object.</summary>
		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			if (!Host.Send(new[] { this }, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>Calls the method on the behaviours of this object and of each of its ancestors.</summary>
		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null); }

		public void SendMessageUpwards(string methodName, object value)
		{
			List<GameObject> chain = new List<GameObject>();
			for (Transform t = transform; t != null; t = t.parent) chain.Add(t.gameObject);
			if (!Host.Send(chain, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>Finds an active object by name, or by a path such as "parent/child".</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject g in Host.objects)
			{
				if (!g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
				Transform t = g.transform;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0 && match; i--)
				{
					t = t.parent;
					match = t != null && t.name == parts[i];
				}
				if (match) return g;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here, where Unity throws instead.
			return Host.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		internal override bool IsDestroyed { get { return destroyed || owner == null || owner.destroyed; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine: it steps to its next yield when the wait it asked for is over.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly IEnumerator routine;
		internal readonly string methodName;
		internal bool done;
		internal int resumeFrame;
		internal double resumeTime;

		internal Coroutine(IEnumerator routine, string methodName)
		{
			this.routine = routine;
			this.methodName = methodName;
		}

		internal void Step()
		{
			if (!routine.MoveNext()) { done = true; return; }
			resumeFrame = Host.frame + 1;
			resumeTime = Host.time;
			if (routine.Current is WaitForSeconds wait) resumeTime = Host.time + wait.seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		[NonSerialized] internal List<Coroutine> routines = new List<Coroutine>();

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo method = Host.FindMethod(GetType(), methodName, value != null);
			if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
			return Begin((IEnumerator)method.Invoke(this, args), methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }

		Coroutine Begin(IEnumerator routine, string methodName)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(routine, methodName);
			routines.Add(c);
			Host.Run(this, c);
			return c;
		}

		/// <summary>Stops the coroutines that were started under this method name.</summary>
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in routines.Where(r => r.methodName == methodName)) c.done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in routines) c.done = true;
		}

		/// <summary>Calls the method after time scaled seconds.</summary>
		public void Invoke(string methodName, float time) { Host.ScheduleInvoke(this, methodName, time); }

		/// <summary>Drops this behaviour's pending Invoke calls of that name.</summary>
		public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		/// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				// Only world position and rotation are kept, and localScale is left as it was, so
				// the world scale changes under a scaled parent, whereas Unity also keeps the
				// world scale.
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Rotate(float xAngle, float yAngle, float zAngle) { localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(lossyScale, point); }

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			Vector3 s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
		}
	}
}
