// Stand-in for the iTween tweening library and its iTweenPath component: MoveTo moves an object
// over "time" seconds (1 by default) to "x"/"y"/"z" (local with "islocal") or along the nodes of a
// "path", at an even speed; with "looptype" loop it starts again from the beginning.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop }

	Vector3[] points;
	float duration, elapsed;
	bool local, loop;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.local = args["islocal"] is bool b && b;
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.loop = args["looptype"] is LoopType l && l == LoopType.loop;
		Vector3 from = tween.local ? target.transform.localPosition : target.transform.position;
		Vector3 to = from;
		if (args.ContainsKey("x")) to.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) to.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) to.z = Convert.ToSingle(args["z"]);
		tween.points = args["path"] as Vector3[] ?? new[] { from, to };
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= duration && loop) elapsed %= duration;
		Place(Mathf.Clamp01(elapsed / duration));
		if (elapsed >= duration) Destroy(this);
	}

	/// <summary>Puts the object the fraction t of the way along the points.</summary>
	void Place(float t)
	{
		float total = 0f;
		for (int i = 1; i < points.Length; i++) total += Vector3.Distance(points[i - 1], points[i]);
		float left = t * total;
		Vector3 p = points[0];
		for (int i = 1; i < points.Length; i++)
		{
			float segment = Vector3.Distance(points[i - 1], points[i]);
			p = segment > 0f && left < segment ? Vector3.Lerp(points[i - 1], points[i], left / segment) : points[i];
			if (left < segment) break;
			left -= segment;
		}
		if (local) transform.localPosition = p;
		else transform.position = p;
	}
}

/// <summary>A named path of nodes placed in the scene.</summary>
public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public Vector3[] nodes = new Vector3[0];

	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath path = FindObjectsOfType(typeof(iTweenPath)).Cast<iTweenPath>().FirstOrDefault(p => p.pathName == requestedName);
		if (path == null) Debug.LogError("iTweenPath: the scene has no path named " + requestedName);
		return path == null ? null : path.nodes.ToArray();
	}
}
