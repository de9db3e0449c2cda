// Stand-in for the Unity 4 engine (UnityEngine): Object, the base of every engine object; null semantics for
// destroyed objects, deferred Destroy, DontDestroyOnLoad and Instantiate as a deep copy of an object tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Engine objects compare equal to null once destroyed, Destroy is queued for StandIn's frame
	/// loop, and Instantiate deep-copies a GameObject tree through CopyTree and CopyValue, so that
	/// references into the tree point at the copies.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public string name
		{
			get { return this is Component c ? c.gameObject.name : objectName; }
			set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
		}

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return (o == null || o is Object) && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// Takes effect at the end of the frame, as in the engine.
		public static void Destroy(Object obj) { if ((object)obj != null) StandIn.destroyQueue.Add(obj); }
		public static void DestroyImmediate(Object obj) { StandIn.DestroyNow(obj, true); }

		public static void DontDestroyOnLoad(Object target)
		{
			if (target is Component c) target = c.gameObject;
			if (target is GameObject go) go.keep = true;
		}

		// Components on active objects of the scene.
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		/// <summary>
		/// Only components on active objects are searched, while Unity can also return GameObjects
		/// and other loaded objects of the type.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type) { return StandIn.AllActive<Component>().Where(type.IsInstanceOfType).ToArray(); }

		public static Object Instantiate(Object original) { return Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, position, rotation);
		}

		// Deep copy: every component's fields are copied, references into the copied tree point at the copies.
		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			if (source == null)
			{
				var asset = (Object)original.MemberwiseClone();
				asset.name = original.name + "(Clone)";
				return asset;
			}
			var pairs = new List<Component>();
			GameObject copy = CopyTree(source, map, pairs);
			foreach (Component src in pairs)
			{
				var dst = (Component)map[src];
				// Every instance field declared below the engine base classes is copied, private
				// and non-serialized ones included, where Unity copies only serialized fields.
				// Delegate fields keep what the new instance's constructor gave them.
				for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!typeof(Delegate).IsAssignableFrom(f.FieldType))
							f.SetValue(dst, CopyValue(f.GetValue(src), map));
				if (src is Behaviour b) ((Behaviour)dst).isEnabled = b.isEnabled;
				StandIn.FillDefaults(dst, 0);
			}
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			StandIn.Wake(copy, false);
			return original is Component ? (Object)map[original] : copy;
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<Component> pairs)
		{
			var copy = new GameObject(source.name);
			copy.layer = source.layer;
			copy.tag = source.tag;
			copy.isActive = source.isActive;
			Transform st = source.transform, ct = copy.transform;
			ct.localPosition = st.localPosition;
			ct.localRotation = st.localRotation;
			ct.localScale = st.localScale;
			map[source] = copy;
			map[st] = ct;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var dst = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(dst);
				map[c] = dst;
				pairs.Add(c);
			}
			foreach (Transform child in st.children)
				CopyTree(child.gameObject, map, pairs).transform.SetParentRaw(ct);
			return copy;
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
			Type t = v.GetType();
			if (t.IsValueType || v is string || v is Type || v is Delegate) return v;
			if (map.TryGetValue(v, out object done)) return done;
			if (v is Array a)
			{
				var na = (Array)a.Clone();
				map[v] = na;
				Type e = t.GetElementType();
				if (a.Rank == 1 && !e.IsValueType && e != typeof(string))
					for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(t);
				map[v] = nl;
				foreach (object e in (IList)v) nl.Add(CopyValue(e, map));
				return nl;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
			{
				var nd = (IDictionary)Activator.CreateInstance(t);
				map[v] = nd;
				foreach (DictionaryEntry e in (IDictionary)v) nd[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
				return nd;
			}
			if (!StandIn.IsSerializableClass(t)) return v;
			object c = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
			map[v] = c;
			for (Type k = t; k != typeof(object); k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(c, CopyValue(f.GetValue(v), map));
			return c;
		}
	}
}
