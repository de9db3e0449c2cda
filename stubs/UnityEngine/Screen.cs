// Stand-in for the Unity 4 engine (UnityEngine): Screen, a size the host sets (StandIn.SetScreen).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}
}
