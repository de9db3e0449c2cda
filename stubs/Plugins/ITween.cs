// Stand-in for the iTween tweening plugin and its visual path editor (iTweenPath): MoveTo moves the object to
// "position" or along "path" over "time", then calls "oncomplete"; camera fades do nothing (no screen).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3[] nodes;
	float duration, elapsed;
	bool ignoreTimeScale;
	GameObject completeTarget;
	string completeMethod;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// Moves in a straight line to "position", or from where the object is along the nodes of "path" (Vector3[]
	// or Transform[]), at an even speed over "time" seconds; a new MoveTo on the object replaces the running one.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		List<Vector3> nodes = new List<Vector3> { target.transform.position };
		if (args["path"] is Transform[])
			foreach (Transform t in (Transform[])args["path"]) nodes.Add(t.position);
		else if (args["path"] != null)
			nodes.AddRange((Vector3[])args["path"]);
		else
			nodes.Add((Vector3)args["position"]);

		iTween running = target.GetComponent<iTween>();
		if (running != null)
		{
			running.enabled = false;
			Destroy(running);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.nodes = nodes.ToArray();
		tween.duration = args["time"] == null ? 1f : Convert.ToSingle(args["time"]);
		tween.ignoreTimeScale = args["ignoretimescale"] != null && (bool)args["ignoretimescale"];
		tween.completeTarget = args["oncompletetarget"] as GameObject ?? target;
		tween.completeMethod = args["oncomplete"] as string;
	}

	void Update()
	{
		elapsed += ignoreTimeScale ? StandIn.FrameStep : Time.deltaTime;
		float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
		transform.position = PointAt(t);
		if (t < 1f)
			return;
		enabled = false;
		Destroy(this);
		if (completeMethod != null)
			PluginMessage.Send(completeTarget, completeMethod, null);
	}

	Vector3 PointAt(float t)
	{
		float total = 0f;
		for (int i = 1; i < nodes.Length; i++) total += Vector3.Distance(nodes[i - 1], nodes[i]);
		float left = t * total;
		for (int i = 1; i < nodes.Length; i++)
		{
			float length = Vector3.Distance(nodes[i - 1], nodes[i]);
			if (left <= length && length > 0f)
				return Vector3.Lerp(nodes[i - 1], nodes[i], left / length);
			left -= length;
		}
		return nodes[nodes.Length - 1];
	}

	public static GameObject CameraFadeAdd() { return null; }

	public static void CameraFadeFrom(float amount, float time) { }

	public static void CameraFadeDepth(int depth) { }
}

public static class iTweenPath
{
	static readonly Dictionary<string, Vector3[]> paths = new Dictionary<string, Vector3[]>();

	// Paths are scene data: the host registers each one by name.
	public static void Register(string name, Vector3[] nodes) { paths[name] = nodes; }

	public static Vector3[] GetPath(string requestedName)
	{
		Vector3[] nodes;
		if (paths.TryGetValue(requestedName, out nodes))
			return nodes;
		Debug.Log("iTweenPath: no path named " + requestedName);
		return null;
	}
}

// SendMessage-like call by name on the scripts of one object (any access, most-derived first).
static class PluginMessage
{
	public static void Send(GameObject target, string method, object arg)
	{
		foreach (MonoBehaviour script in target.GetComponentsInChildren<MonoBehaviour>())
			for (Type type = script.GetType(); type != typeof(MonoBehaviour) && script.gameObject == target; type = type.BaseType)
			{
				MethodInfo m = Array.Find(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
					x => x.Name == method && x.GetParameters().Length <= 1);
				if (m == null)
					continue;
				m.Invoke(script, m.GetParameters().Length == 0 ? null : new object[] { arg });
				break;
			}
	}
}
