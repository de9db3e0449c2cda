// Stand-in for the SPTwitter class of a mobile social plugin and its event dispatcher: Init, AuthenticateUser and
// Post succeed at once and raise their events; nothing leaves the machine. Posts are recorded in SPTwitter.Posts.
// The delegates EventHandlerFunction and DataEventHandlerFunction are the game's (EventHandlerFunctions.cs).
using System.Collections.Generic;
using UnityEngine;

public class CEvent { }

public class EventDispatcherBase : MonoBehaviour
{
	readonly Dictionary<string, List<EventHandlerFunction>> listeners = new Dictionary<string, List<EventHandlerFunction>>();

	public void addEventListener(string eventName, EventHandlerFunction handler)
	{
		if (!listeners.ContainsKey(eventName))
			listeners[eventName] = new List<EventHandlerFunction>();
		listeners[eventName].Add(handler);
	}

	public void dispatch(string eventName)
	{
		if (listeners.ContainsKey(eventName))
			foreach (EventHandlerFunction handler in listeners[eventName].ToArray())
				handler();
	}
}

public class SPTwitter : EventDispatcherBase
{
	public static readonly List<string> Posts = new List<string>();

	static SPTwitter current;

	// Lives on an object of the current scene, so a scene's listeners go with it.
	public static SPTwitter instance
	{
		get
		{
			if (current == null)
				current = new GameObject("SPTwitter").AddComponent<SPTwitter>();
			return current;
		}
	}

	public bool IsAuthed { get; private set; }

	public void Init() { dispatch("twitter_inited"); }

	public void AuthenticateUser()
	{
		IsAuthed = true;
		dispatch("authentication_succeeded");
	}

	public void Post(string status, Texture2D texture)
	{
		Posts.Add(status);
		dispatch("post_succeeded");
	}
}
