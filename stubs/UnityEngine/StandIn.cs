// Stand-in for the Unity 4 engine (UnityEngine): keeps state and runs scripts; no rendering, no collision detection.
// StandIn is the host's side of it: the world of objects, the frame loop, scenes and resources, the player's input
// and the contacts the host reports. Messages reach scripts by reflection (most-derived method of any access).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each Frame moves both clocks on by FrameStep, with game time scaled. It latches input,
	/// starts fresh scripts, then sends FixedUpdate, mouse messages, Update, due invokes and
	/// coroutines, LateUpdate, OnGUI and end-of-frame coroutines. Queued destroys and any pending
	/// scene load run last. Unlike the engine, there is no rendering step and no separate
	/// fixed-time loop.
	/// </summary>
	public static class StandIn
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<string> buildScenes = new List<string>();
		internal static readonly List<AsyncOperation> pendingOperations = new List<AsyncOperation>();
		internal static string pendingLevel;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int holding;
		static GameObject nextPress;
		static bool nextRelease;

		// World

		// Everything goes except PersistentDataPath, HostRedirects, FrameStep and AsyncLoadSeconds.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go, false);
			objects.Clear(); destroyQueue.Clear(); buildScenes.Clear(); pendingOperations.Clear(); scenes.Clear();
			Resources.assets.Clear();
			Scheduler.coroutines.Clear(); Scheduler.invokes.Clear();
			Input.Reset();
			nextPress = PointerDown = PointerUp = PointerHeld = null;
			nextRelease = false;
			holding = 0;
			pendingLevel = null;
			Time.clock = Time.realClock = 0;
			Time.deltaTime = 0; Time.frameCount = 0; Time.timeScale = 1; Time.fixedDeltaTime = 0.02f;
			Application.loadedLevelName = ""; Application.loadedLevel = -1; Application.platform = RuntimePlatform.LinuxPlayer;
			Physics.gravity = new Vector3(0, -9.81f, 0);
			OpenedUrls.Clear(); QuitRequested = false;
			LayerMask.names = new string[0];
			SetScreen(1280, 720);
			PlayerPrefs.Reload();
		}

		public static string PersistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "UnityStandIn");
		public static float FrameStep = 0.02f;
		// How long an asynchronous scene load takes, as the loading screens show it.
		public static float AsyncLoadSeconds = 1f;

		public static void Frame()
		{
			Time.frameCount++;
			Time.realClock += FrameStep;
			Time.deltaTime = FrameStep * Time.timeScale;
			Time.clock += Time.deltaTime;
			Input.Latch();
			PointerDown = nextPress;
			if (nextPress != null) PointerHeld = nextPress;
			PointerUp = nextRelease ? PointerHeld : null;
			if (nextRelease) PointerHeld = null;
			nextPress = null;
			nextRelease = false;

			// As in the engine, a script added during a Start also starts before the first Update.
			for (MonoBehaviour[] fresh; (fresh = Behaviours().Where(b => Live(b) && !b.started).ToArray()).Length > 0;)
				foreach (MonoBehaviour b in fresh)
					if (Live(b)) { b.started = true; Send(b, "Start"); }
			// FixedUpdate runs exactly once per frame, and rigidbodies move by the scaled
			// deltaTime. Unity runs zero or more fixed steps of fixedDeltaTime each frame.
			if (Time.timeScale > 0)
			{
				SendAll("FixedUpdate", null, true);
				foreach (Rigidbody r in AllActive<Rigidbody>().ToArray()) r.Integrate(Time.deltaTime);
			}
			if (PointerDown != null) SendTo(PointerDown, "OnMouseDown", null);
			// OnMouseExit is sent on release. Unity sends it when the pointer leaves the collider.
			if (PointerUp != null) { SendTo(PointerUp, "OnMouseUp", null); SendTo(PointerUp, "OnMouseExit", null); }
			SendAll("Update", null, true);
			Scheduler.Tick();
			SendAll("LateUpdate", null, true);
			SendAll("OnGUI", null, true);
			Scheduler.EndOfFrame();
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o, true);
			}
			AsyncOperation ready = pendingOperations.FirstOrDefault(op => op.readyAt <= Time.realClock + 1e-6);
			if (pendingLevel == null && ready != null) pendingLevel = ready.level;
			if (pendingLevel != null)
			{
				string name = pendingLevel;
				pendingLevel = null;
				Load(name);
			}
			Input.EndFrame();
			PointerDown = PointerUp = null;
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Ceiling(seconds / FrameStep - 1e-4); n > 0; n--) Frame();
		}

		// Scenes and assets

		public static void SetBuildScenes(params string[] names) { buildScenes.Clear(); buildScenes.AddRange(names); }
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterResource(string path, Object asset) { Resources.assets[path] = asset; }

		// The tree built with messages held is taken out of the scene; Instantiate'd copies get Awake instead.
		public static GameObject Prefab(string path, Func<GameObject> build)
		{
			GameObject go;
			holding++;
			try { go = build(); }
			finally { holding--; }
			TakeOut(go);
			RegisterResource(path, go);
			return go;
		}
		static void TakeOut(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) TakeOut(child.gameObject);
		}

		// Objects not kept by DontDestroyOnLoad go, the builder runs with messages held, then Awake/OnEnable on the
		// new objects and OnLevelWasLoaded(index) to every script.
		static void Load(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parentTransform == null && !go.keep) DestroyNow(go, true);
			bool first = Application.loadedLevel < 0 && Application.loadedLevelName == "";
			string known = buildScenes.FirstOrDefault(s => string.Equals(s, name, StringComparison.OrdinalIgnoreCase));
			Application.loadedLevelName = known ?? name;
			Application.loadedLevel = buildScenes.IndexOf(known);
			holding++;
			try
			{
				if (scenes.TryGetValue(name, out Action build)) build();
				else Debug.Log("StandIn: no scene named " + name + ", the scene is empty");
			}
			catch (Exception e) { Debug.LogException(e); }
			finally { holding--; }
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parentTransform == null) Wake(go, false);
			// As in the engine, the scene the app starts with gets no OnLevelWasLoaded.
			if (!first) SendAll("OnLevelWasLoaded", Application.loadedLevel);
			foreach (AsyncOperation op in pendingOperations) op.isDone = true;
			pendingOperations.Clear();
		}

		// Input for the next frame

		public static void Press(GameObject target) { nextPress = target; }
		public static void Release() { nextRelease = true; }
		public static GameObject PointerDown { get; private set; }
		public static GameObject PointerUp { get; private set; }
		public static GameObject PointerHeld { get; private set; }
		public static void SetKey(KeyCode key, bool down) { Input.SetKey(key, down); }
		public static void SetTouches(params Touch[] touches) { Input.SetTouches(touches); }
		public static void SetAxis(string name, float value) { Input.SetAxis(name, value); }
		public static void SetMouse(Vector3 position, bool buttonDown) { Input.SetMouse(position, buttonDown); }

		// Physics contacts

		public static void Collision(GameObject target, GameObject other, Vector3 relativeVelocity)
		{
			SendTo(target, "OnCollisionExit", new UnityEngine.Collision { gameObject = other, relativeVelocity = relativeVelocity });
		}
		public static void Trigger(string message, GameObject target, GameObject other)
		{
			// When the other object has no collider, one is added to it so that the message has an
			// argument; Unity adds no component here.
			SendTo(target, message, other.collider ?? other.AddComponent<Collider>());
		}

		// Records

		public static List<string> OpenedUrls { get; } = new List<string>();
		public static bool QuitRequested { get; internal set; }
		public static Dictionary<string, string> HostRedirects { get; } = new Dictionary<string, string>();
		public static void SetLayers(params string[] names) { LayerMask.names = names; }
		public static void Seed(int seed) { Random.SetSeed(seed); }
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void Suspend(bool paused) { SendAll("OnApplicationPause", paused); }

		// Engine internals

		internal static IEnumerable<T> AllActive<T>()
		{
			return objects.Where(go => !go.destroyed && go.activeInHierarchy).SelectMany(go => go.components).OfType<T>();
		}

		static MonoBehaviour[] Behaviours() { return AllActive<MonoBehaviour>().ToArray(); }

		internal static bool Live(GameObject go) { return holding == 0 && go.inScene && !go.destroyed && go.activeInHierarchy; }
		static bool Live(MonoBehaviour b) { return !b.destroyed && b.isEnabled && b.awoken && Live(b.owner); }

		static void SendAll(string message, object arg, bool startedOnly = false)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && (b.started || !startedOnly)) Send(b, message, arg);
		}
		static void SendTo(GameObject go, string message, object arg)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
				if (Live(b)) Send(b, message, arg);
		}

		// The most-derived method of that name, of any access; a coroutine returned by it is started. An exception
		// is logged and the caller goes on, as in the engine.
		internal static void Send(MonoBehaviour b, string message, object arg = null)
		{
			MethodInfo m = Method(b.GetType(), message);
			if (m == null) return;
			try
			{
				object r = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
				if (r is System.Collections.IEnumerator e) b.StartCoroutine(e);
			}
			catch (Exception e) { Debug.LogException(e); }
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(c => c.Name == name && c.GetParameters().Length <= 1 && !c.IsGenericMethodDefinition);
			return methods[(type, name)] = m;
		}

		// Awake (once) and OnEnable on the scripts of an active scene object and its active children; with
		// enableAwoken, OnEnable also on scripts already awake (the object was switched on again).
		internal static void Wake(GameObject go, bool enableAwoken)
		{
			if (!Live(go)) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
			{
				bool fresh = !b.awoken;
				if (fresh) { b.awoken = true; Send(b, "Awake"); }
				if ((fresh || enableAwoken) && b.isEnabled && !b.destroyed && go.activeInHierarchy) Send(b, "OnEnable");
			}
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject, enableAwoken);
		}

		internal static void DestroyNow(Object o, bool messages)
		{
			if ((object)o == null || o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject, messages);
				foreach (Component c in go.components.ToArray())
				{
					if (messages && c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
					c.destroyed = true;
				}
				go.destroyed = true;
				go.transform.SetParentRaw(null);
				objects.Remove(go);
			}
			else if (o is Component c && !(c is Transform))
			{
				if (messages && c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
				c.destroyed = true;
				c.owner.components.Remove(c);
			}
			else if (!(o is Transform)) o.destroyed = true;
		}

		// As the engine's serializer does: no null serialized string, array, List or [Serializable] class field.
		internal static void FillDefaults(object o, int depth)
		{
			for (Type t = o.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly) continue;
					Type ft = f.FieldType;
					object v = f.GetValue(o);
					if (v == null)
					{
						if (ft == typeof(string)) v = "";
						else if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
						else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) || IsSerializableClass(ft)) v = Activator.CreateInstance(ft);
						if (v != null) f.SetValue(o, v);
					}
					if (v != null && depth < 7 && IsSerializableClass(ft)) FillDefaults(v, depth + 1);
				}
		}

		internal static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
				&& !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System") && t.GetConstructor(Type.EmptyTypes) != null;
		}
	}
}
