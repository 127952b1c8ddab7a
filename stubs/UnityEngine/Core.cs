// Stand-in for UnityEngine's object model: Object (with Unity's null for destroyed objects), GameObject, Component,
// Behaviour, MonoBehaviour, Instantiate (hierarchy clone) and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal string objName = "";

		public string name
		{
			get => this is Component c && c.go is not null ? c.go.objName : objName;
			set { if (this is Component c && c.go is not null) c.go.objName = value; else objName = value; }
		}
		/// <summary>
		/// Uses the runtime's identity hash, which two live objects can share, unlike Unity, whose
		/// instance IDs differ for every live object.
		/// </summary>
		public int GetInstanceID() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o == null);
		public override bool Equals(object o) => ReferenceEquals(this, o) || o is null && destroyed;
		public override int GetHashCode() => GetInstanceID();
		public override string ToString() => $"{name} ({GetType().FullName})";

		public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, worldPositionStays);

		/// <summary>
		/// Takes only a GameObject and no delay, unlike Unity, whose Destroy also accepts
		/// components and other objects and an optional delay in seconds.
		/// </summary>
		public static void Destroy(GameObject obj) { if (obj is not null && !obj.destroyed) PlayerLoop.destroyQueue.Add(obj); }
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which keeps the object's root alive across
		/// scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }
		public static T FindObjectOfType<T>() where T : Object { foreach (var c in PlayerLoop.Live<T>()) return c; return null; }

		// ---- cloning: a GameObject hierarchy with its components; serialized fields copied, references into the hierarchy remapped
		static Object Clone(Object original, Transform parent, bool worldStays)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).go;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var root = CloneTree(src, map);
			root.objName = src.objName + "(Clone)";
			foreach (var pair in new List<KeyValuePair<object, object>>(map))
				if (pair.Key is Component c && c is not Transform) CopyFields(c, pair.Value, map);
			var t = root.transform;
			if (parent is null || worldStays)
			{
				t.lp = src.transform.position; t.lr = src.transform.rotation;
				if (parent is not null) { t.ls = src.transform.lossyScale; t.SetParent(parent, true); }
			}
			else t.SetParent(parent, false);
			PlayerLoop.Sync(root);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			var g = new GameObject(src.objName) { tag = src.tag, selfActive = src.selfActive };
			map[src] = g;
			var st = src.transform;
			var t = g.transform;
			t.lp = st.lp; t.lr = st.lr; t.ls = st.ls;
			map[st] = t;
			foreach (var c in src.comps)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(n);
				map[c] = n;
			}
			foreach (var child in st.children)
			{
				var cg = CloneTree(child.go, map);
				cg.transform.Link(t);
			}
			return g;
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static FieldInfo[] Fields(Type type)
		{
			if (fieldCache.TryGetValue(type, out var f)) return f;
			var list = new List<FieldInfo>();
			for (var t = type; t != typeof(Object); t = t.BaseType)
			{
				if (t == typeof(Component) || t == typeof(MonoBehaviour)) continue;
				bool eng = t.Assembly == typeof(Object).Assembly;
				foreach (var fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (fi.IsInitOnly && !eng || fi.IsDefined(typeof(NonSerializedAttribute))) continue;
					if (eng) { list.Add(fi); continue; }
					if (!fi.IsPublic && !fi.IsDefined(typeof(SerializeField))) continue;
					if (!Serializable(fi.FieldType)) continue;
					list.Add(fi);
				}
			}
			return fieldCache[type] = list.ToArray();
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (t.Assembly == typeof(Object).Assembly) return t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false);
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || t.IsGenericType) return false;
			return t.IsDefined(typeof(SerializableAttribute), false) && t.Namespace?.StartsWith("System") != true;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			foreach (var f in Fields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v is null || v is string) return v;
			var t = v.GetType();
			if (t.IsPrimitive || t.IsEnum) return v;
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			if (v is Array a)
			{
				var na = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
				return na;
			}
			if (v is IList l && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(t);
				foreach (var e in l) nl.Add(CopyValue(e, map));
				return nl;
			}
			if (t.Assembly == typeof(Object).Assembly && t.IsValueType) return v;
			if (!Serializable(t)) return v;
			// like Unity: a fresh instance (constructor and initializers), then the serialized fields
			object n = t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
				? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			for (var bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
				foreach (var f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && Serializable(f.FieldType))
						f.SetValue(n, CopyValue(f.GetValue(v), map));
			return n;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool selfActive = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			objName = name;
			PlayerLoop.objects.Add(this);
			Attach(new Transform());
		}

		public Transform transform => (Transform)comps[0];
		public bool activeSelf => selfActive;
		public bool activeInHierarchy => !destroyed && selfActive && (transform.p is null || transform.p.go.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (selfActive == value || destroyed) return;
			selfActive = value;
			PlayerLoop.Sync(this);
		}

		internal void Attach(Component c)
		{
			c.go = this;
			comps.Add(c);
			PlayerLoop.components.Add(c);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			c.Sync(activeInHierarchy);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public T GetComponent<T>() { foreach (var c in comps) if (c is T t && !c.destroyed) return t; return default; }
		public Component GetComponent(Type type) { foreach (var c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
		public T GetComponentInChildren<T>(bool includeInactive) { foreach (var c in InChildren(includeInactive)) if (c is T t) return t; return default; }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); foreach (var c in InChildren(includeInactive)) if (c is T t) l.Add(t); return l.ToArray(); }
		public T GetComponentInParent<T>() { for (var t = transform; t is not null; t = t.p) if (t.go.activeInHierarchy) { var c = t.go.GetComponent<T>(); if (c != null) return c; } return default; }
		IEnumerable<Component> InChildren(bool inactive)
		{
			if (!inactive && !activeInHierarchy) yield break;
			foreach (var c in comps.ToArray()) if (!c.destroyed) yield return c;
			foreach (var ch in transform.children.ToArray())
				foreach (var c in ch.go.InChildren(inactive)) yield return c;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public string tag => go.tag;
		/// <summary>
		/// Compares the strings only, unlike Unity, which reports an error when the tag is not
		/// defined.
		/// </summary>
		public bool CompareTag(string t) => go.tag == t;
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type type) => go.GetComponent(type);
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>(false);
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
		// engine side of activation (Awake/OnEnable/OnDisable for scripts, play-on-awake for sources)
		internal virtual void Sync(bool active) { }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get => on;
			set { if (on == value) return; on = value; if (go is not null) Sync(go.activeInHierarchy); }
		}
		public bool isActiveAndEnabled => on && go is not null && go.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		internal override void Sync(bool active)
		{
			if (destroyed) return;
			if (active && !awoken)
			{
				awoken = true;
				PlayerLoop.behaviours.Add(this);
				PlayerLoop.Send(this, "Awake");
				if (destroyed) return;
			}
			bool on = active && enabled && !go.destroyed;
			if (on && !live) { live = true; PlayerLoop.Send(this, "OnEnable"); }
			else if (!on && live)
			{
				live = false;
				PlayerLoop.Send(this, "OnDisable");
				if (!go.activeInHierarchy) StopAllCoroutines();
			}
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (go is null || !go.activeInHierarchy || destroyed)
			{
				Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = this, routine = routine };
			PlayerLoop.coroutines.Add(c);
			c.Run();
			return c;
		}
		public void StopAllCoroutines() { foreach (var c in PlayerLoop.coroutines) if (c.owner == (object)this) c.Stop(); }
	}
}
