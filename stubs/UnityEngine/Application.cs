// Stand-in for the Unity 4 engine (UnityEngine): Application; scene loads are carried out by StandIn at the end of
// the frame (an asynchronous one after StandIn.AsyncLoadSeconds), Quit and OpenURL are recorded, the data folder and
// the platform are set by the host.
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; } = -1;
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(StandIn.PersistentDataPath); return StandIn.PersistentDataPath; }
		}

		public static void LoadLevel(string name) { StandIn.pendingLevel = name; }
		public static void LoadLevel(int index)
		{
			LoadLevel(index >= 0 && index < StandIn.buildScenes.Count ? StandIn.buildScenes[index] : "#" + index);
		}
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			var op = new AsyncOperation { level = levelName, readyAt = Time.realClock + StandIn.AsyncLoadSeconds };
			StandIn.pendingOperations.Add(op);
			return op;
		}

		public static void Quit() { StandIn.QuitRequested = true; }
		public static void OpenURL(string url) { StandIn.OpenedUrls.Add(url); }
	}
}
