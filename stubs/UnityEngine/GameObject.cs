// Stand-in for the Unity 4 engine (UnityEngine): GameObject, a named node holding components; Find, active state,
// GetComponent/AddComponent (also by class name) and the Unity 4 shortcuts the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isActive = true, keep, inScene = true;
		static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();

		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			StandIn.objects.Add(this);
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public bool activeSelf { get { return isActive; } }
		public bool activeInHierarchy
		{
			get { Transform p = transform.parentTransform; return isActive && (p == null || p.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Nothing is sent when the object goes inactive, whereas Unity sends OnDisable to the
		/// object's scripts at that point.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			isActive = value;
			if (!was && activeInHierarchy) StandIn.Wake(this, true);
		}

		// Active objects of the scene, by name or by a "a/b/c" path of parent names ("/a/b": a is a root).
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject go in StandIn.objects)
			{
				if (go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
				Transform p = go.transform.parentTransform;
				int i = parts.Length - 2;
				for (; i >= 0 && p != null && p.name == parts[i]; i--) p = p.parentTransform;
				if (i < 0 && (!name.StartsWith("/") || p == null)) return go;
			}
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren(typeof(T)).Cast<T>().ToArray(); }
		public Component[] GetComponentsInChildren(Type type)
		{
			var found = new List<Component>();
			Collect(this, type, found);
			return found.ToArray();
		}
		static void Collect(GameObject go, Type type, List<Component> found)
		{
			if (!go.activeInHierarchy) return;
			found.AddRange(go.components.Where(type.IsInstanceOfType));
			foreach (Transform child in go.transform.children) Collect(child.gameObject, type, found);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			StandIn.FillDefaults(c, 0);
			StandIn.Wake(this, false);
			return c;
		}
		// The class is looked up by name in every loaded assembly.
		public Component AddComponent(string className)
		{
			// A name that matches no Component class makes First throw here; Unity logs an error
			// and returns null instead.
			if (!typesByName.TryGetValue(className, out Type type))
				typesByName[className] = type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
					.First(t => t.Name == className && typeof(Component).IsAssignableFrom(t));
			return AddComponent(type);
		}
	}
}
