// Stand-in for the EZ Replay Manager plugin: records the marked objects' positions and rotations each frame while
// recording; play sets them back frame by frame (speed = recorded frames per frame); stop or switching to NORMAL
// puts them back where they were when the replay began.
using System.Collections.Generic;
using UnityEngine;

public enum ManagerMode { NORMAL, RECORD, REPLAY }

public class EZReplayManager : MonoBehaviour
{
	static EZReplayManager current;

	public int maxRecordFrames = 1000;

	ManagerMode mode = ManagerMode.NORMAL;
	readonly List<GameObject> marked = new List<GameObject>();
	readonly List<Vector3[]> positions = new List<Vector3[]>();
	readonly List<Quaternion[]> rotations = new List<Quaternion[]>();
	Vector3[] livePositions;
	Quaternion[] liveRotations;
	int position, step;
	bool exitOnFinished;

	// Created on first use, on its own object that survives scene loads, so its Update runs every frame.
	public static EZReplayManager singleton
	{
		get
		{
			if (current == null)
			{
				GameObject go = new GameObject("EZReplayManager");
				DontDestroyOnLoad(go);
				current = go.AddComponent<EZReplayManager>();
			}
			return current;
		}
	}

	public static int maxPositions { get { return singleton.positions.Count; } }

	public static int recorderPosition
	{
		get { return singleton.position; }
		set { singleton.position = value; }
	}

	public static void mark4Recording(GameObject go) { singleton.marked.Add(go); }

	public static void record()
	{
		stop();
		singleton.positions.Clear();
		singleton.rotations.Clear();
		singleton.mode = ManagerMode.RECORD;
	}

	public static void play(int speed, bool playImmediately, bool backwards, bool exitOnFinished)
	{
		EZReplayManager m = singleton;
		if (m.mode != ManagerMode.REPLAY)
		{
			m.livePositions = m.Capture(out m.liveRotations);
			m.mode = ManagerMode.REPLAY;
		}
		m.step = backwards ? -Mathf.Max(1, speed) : Mathf.Max(1, speed);
		m.exitOnFinished = exitOnFinished;
		m.position = backwards ? m.positions.Count - 1 : 0;
		m.execRecorderAction();
	}

	public static void stop()
	{
		EZReplayManager m = singleton;
		if (m.mode == ManagerMode.REPLAY)
			m.Apply(m.livePositions, m.liveRotations);
		m.mode = ManagerMode.NORMAL;
	}

	public static void switchModeTo(ManagerMode newMode)
	{
		if (newMode == ManagerMode.RECORD)
			record();
		else if (newMode == ManagerMode.REPLAY)
			play(1, true, false, true);
		else
			stop();
	}

	// Sets the marked objects to the recorded frame at recorderPosition.
	public void execRecorderAction()
	{
		if (positions.Count > 0)
		{
			int i = Mathf.Clamp(position, 0, positions.Count - 1);
			Apply(positions[i], rotations[i]);
		}
	}

	void Update()
	{
		if (mode == ManagerMode.RECORD)
		{
			Quaternion[] r;
			positions.Add(Capture(out r));
			rotations.Add(r);
			if (positions.Count > maxRecordFrames)
			{
				positions.RemoveAt(0);
				rotations.RemoveAt(0);
			}
		}
		else if (mode == ManagerMode.REPLAY)
		{
			position += step;
			if (position >= 0 && position < positions.Count)
				execRecorderAction();
			else if (exitOnFinished)
				stop();
			else
				position = Mathf.Clamp(position, 0, positions.Count - 1);
		}
	}

	Vector3[] Capture(out Quaternion[] r)
	{
		Vector3[] p = new Vector3[marked.Count];
		r = new Quaternion[marked.Count];
		for (int i = 0; i < marked.Count; i++)
			if (marked[i] != null)
			{
				p[i] = marked[i].transform.position;
				r[i] = marked[i].transform.rotation;
			}
		return p;
	}

	void Apply(Vector3[] p, Quaternion[] r)
	{
		for (int i = 0; i < p.Length && i < marked.Count; i++)
			if (marked[i] != null)
			{
				marked[i].transform.position = p[i];
				marked[i].transform.rotation = r[i];
			}
	}
}
