// Stands in for the physics engine's contacts, from plain geometry: the ball (a sphere) against the court's
// boxes (frontis, left wall and floor bounce it and report OnCollisionExit with the relative velocity; fault and
// sound zones are triggers), a player's body against the frontis and left wall (they stop it), the ball within a
// player's reach (the reach detector's sphere) and a player's body within the ball's hit zone box (turned about y)
// or a bad-hit zone of the court. Trigger messages also reach the parent player, as on a compound body.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Contacts
{
	const float BallRadius = 0.075f, BodyRadius = 0.5f;
	static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

	public static void Check()
	{
		GameObject ball = GameObject.Find("Ball");
		HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
		UnityEngine.Object[] colliders = UnityEngine.Object.FindObjectsOfType(typeof(Collider));
		UnityEngine.Object[] players = UnityEngine.Object.FindObjectsOfType(typeof(PlayerController));
		foreach (Collider c in colliders)
		{
			string layer = LayerMask.LayerToName(c.gameObject.layer);
			if (c.enabled && (layer == "FrontisLayer" || layer == "LeftWallLayer"))
				foreach (PlayerController player in players)
					Block(player.gameObject, c.transform);
		}
		if (ball != null && ball.GetComponent<Rigidbody>() != null)
		{
			Vector3 p = ball.transform.position;
			foreach (Collider c in colliders)
			{
				GameObject go = c.gameObject;
				string layer = LayerMask.LayerToName(go.layer);
				if (!c.enabled || go == ball)
					continue;
				if (layer == "FrontisLayer" || layer == "LeftWallLayer" || layer == "FloorLayer")
					Bounce(ball, go, layer);
				else if (layer.EndsWith("SoundLayer") || layer == "FaultLayer")
				{
					if (Inside(p, go.transform, BallRadius))
						now.Add((ball, go));
				}
				else if (go.GetComponent<BallActionRadiusDetector>() != null)
				{
					if ((p - go.transform.position).magnitude <= go.transform.localScale.x / 2)
						now.Add((go, ball));
				}
				else if (layer == "PrepareHitLayer" || layer == "BadHitZoneLayer")
				{
					Transform box = layer == "BadHitZoneLayer" ? go.transform : go.transform.parent ?? go.transform;
					foreach (PlayerController player in players)
						if (Inside(player.transform.position, box, BodyRadius, true))
							now.Add((player.gameObject, go));
				}
			}
		}
		foreach ((GameObject target, GameObject other) in now)
			Send(touching.Contains((target, other)) ? "OnTriggerStay" : "OnTriggerEnter", target, other);
		foreach ((GameObject target, GameObject other) in touching)
			if (!now.Contains((target, other)) && target && other)
				Send("OnTriggerExit", target, other);
		touching = now;
	}

	static void Send(string message, GameObject target, GameObject other)
	{
		StandIn.Trigger(message, target, other);
		Transform parent = target.transform.parent;
		if (parent != null && parent.GetComponent<Rigidbody>() != null && target.GetComponent<Rigidbody>() == null)
			StandIn.Trigger(message, parent.gameObject, other);
	}

	// Within the box (centre = position, size = scale, turned about y when flat), grown by r; flat ignores height.
	static bool Inside(Vector3 p, Transform box, float r, bool flat = false)
	{
		Vector3 d = Quaternion.Inverse(box.rotation) * (p - box.position), s = box.localScale / 2;
		return Math.Abs(d.x) <= s.x + r && Math.Abs(d.z) <= s.z + r && (flat || Math.Abs(d.y) <= s.y + r);
	}

	// The way out of a solid box along the axis of least depth (flat: x or z only): its normal and how far; false
	// when p is not within the box grown by r.
	static bool Out(Vector3 p, Transform box, float r, bool flat, out Vector3 n, out float depth)
	{
		Vector3 d = p - box.position, s = box.localScale / 2;
		float[] depths = { s.x + r - Math.Abs(d.x), flat ? float.MaxValue : s.y + r - Math.Abs(d.y), s.z + r - Math.Abs(d.z) };
		int axis = depths[0] < depths[1] ? (depths[0] < depths[2] ? 0 : 2) : (depths[1] < depths[2] ? 1 : 2);
		float side = (axis == 0 ? d.x : axis == 1 ? d.y : d.z) < 0 ? -1 : 1;
		n = new Vector3(axis == 0 ? side : 0, axis == 1 ? side : 0, axis == 2 ? side : 0);
		depth = depths[axis];
		return depths[0] >= 0 && depths[1] >= 0 && depths[2] >= 0;
	}

	// A player's body is pushed out of a wall to the face it came through, and its velocity into the wall dropped.
	static void Block(GameObject player, Transform wall)
	{
		if (!Out(player.transform.position, wall, BodyRadius, true, out Vector3 n, out float depth))
			return;
		player.transform.position = player.transform.position + n * depth;
		Rigidbody body = player.GetComponent<Rigidbody>();
		float into = Vector3.Dot(body.velocity, n);
		if (into < 0)
			body.velocity = body.velocity - n * into;
	}

	// Out of a solid box; the velocity into it is reflected and damped, the floor also slows the ball along it.
	// A ball that comes to rest on the floor makes no contact.
	static void Bounce(GameObject ball, GameObject solid, string layer)
	{
		Vector3 p = ball.transform.position;
		if (!Out(p, solid.transform, BallRadius, false, out Vector3 n, out float depth))
			return;
		Rigidbody body = ball.GetComponent<Rigidbody>();
		Vector3 v = body.velocity;
		ball.transform.position = p + n * depth;
		float into = Vector3.Dot(v, n);
		if (into >= 0)
			return;
		bool floor = layer == "FloorLayer";
		v = v - n * (into * (floor ? 1.7f : 1.8f));
		if (floor)
		{
			v.x *= 0.74f;
			v.z *= 0.41f;
		}
		if (floor && Math.Abs(v.y) < 1f)
		{
			v.y = 0;
			body.velocity = v;
			return;
		}
		body.velocity = v;
		StandIn.Collision(ball, solid, -v);
	}
}
