// Stand-in for the Unity 4 engine (UnityEngine) animation classes: Animator (Mecanim) and the legacy Animation.
// No animation runs: they keep parameters and the state or clip last played; the host plays states by name and
// gives the legacy Animation its clips.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		string name;
		internal AnimatorStateInfo(string name) { this.name = name; }
		// Unity 4 hashes the full "Layer.State" name
		public int nameHash { get { return name == null ? 0 : Animator.StringToHash(name); } }
		public bool IsName(string name) { return this.name != null && (this.name == name || this.name.EndsWith("." + name)); }
		public float length { get { return 0f; } }   // no clip lengths in the stand-in
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		readonly Dictionary<int, string> states = new Dictionary<int, string>();
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();
		public float speed { get; set; } = 1f;

		// FNV-1a: a stable hash, as the game only compares hashes of names
		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			return (int)h;
		}

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
		public void SetLayerWeight(int layerIndex, float weight) { weights[layerIndex] = weight; }
		public float GetLayerWeight(int layerIndex) { return weights.TryGetValue(layerIndex, out float w) ? w : layerIndex == 0 ? 1f : 0f; }

		// makes stateName (e.g. "HitLayer.Hit") the current state of that layer (-1: layer 0)
		public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
		{
			states[layer < 0 ? 0 : layer] = stateName;
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(states.TryGetValue(layerIndex, out string s) ? s : null);
		}
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }   // seconds; the host sets it when it adds a clip
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		string current;
		float end;
		// a clip plays once, for its length on the game clock, or until Stop; a name without a clip plays nothing
		public bool isPlaying { get { return current != null && Time.time < end; } }
		public bool IsPlaying(string name) { return isPlaying && current == name; }
		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
		public bool Play(string animation)
		{
			if (!clips.TryGetValue(animation, out AnimationClip clip)) return false;
			current = animation;
			end = Time.time + clip.length;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		public void Stop() { current = null; }
	}
}
