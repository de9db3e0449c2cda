// Stand-in for the Unity 4 engine (UnityEngine): Time, advanced by StandIn.Frame (scaled and unscaled clocks).
namespace UnityEngine
{
	public static class Time
	{
		internal static double clock, realClock;

		public static float time { get { return (float)clock; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float realtimeSinceStartup { get { return (float)realClock; } }
		public static int frameCount { get; internal set; }
	}
}
