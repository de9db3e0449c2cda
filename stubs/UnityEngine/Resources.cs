// Stand-in for the Unity 4 engine (UnityEngine): Resources, a registry of assets and prefabs by path (ignoring case)
// that the host fills; a path nobody registered gives null.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }
		// A component type asks for that component of a registered prefab.
		public static Object Load(string path, Type systemTypeInstance) { return As(Load(path), systemTypeInstance); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			return assets.Where(a => a.Key.StartsWith(path + "/", StringComparison.OrdinalIgnoreCase))
				.Select(a => As(a.Value, systemTypeInstance)).Where(o => (object)o != null).ToArray();
		}

		static Object As(Object o, Type type)
		{
			if (type.IsInstanceOfType(o)) return o;
			return o is GameObject go && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
		}
	}
}
