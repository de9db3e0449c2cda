// Stand-in for the Unity 4 engine (UnityEngine) audio classes: AudioClip, AudioSource, AudioListener.
// No sound is played; a source counts as playing from Play until Stop, or until its clip's length has passed
// (on the unscaled clock, as audio ignores Time.timeScale) when it does not loop.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; }   // seconds; the host sets it when it registers a clip
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		float started, offset;
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public float minDistance { get; set; } = 1f;

		float Elapsed { get { return offset + (Time.realtimeSinceStartup - started) * pitch; } }
		public bool isPlaying { get { return playing && clip != null && (loop || Elapsed < clip.length); } }
		public float time
		{
			get
			{
				if (!playing || clip == null) return offset;
				return loop && clip.length > 0 ? Elapsed % clip.length : Mathf.Min(Elapsed, clip.length);
			}
			set { offset = value; started = Time.realtimeSinceStartup; }
		}

		public void Play() { playing = true; started = Time.realtimeSinceStartup; }
		public void Stop() { playing = false; offset = 0; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
