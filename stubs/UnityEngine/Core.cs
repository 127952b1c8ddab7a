// Stand-in for UnityEngine's object model: Object (with Unity's null for destroyed objects), GameObject, Component,
// Behaviour, MonoBehaviour, Instantiate (hierarchy clone) and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, DontSave = 52, HideAndDontSave = 61 }

	public class Object
	{
		internal bool destroyed;
		internal string objName = "";
		public HideFlags hideFlags;

		public string name
		{
			get => this is Component c && c.go is not null ? c.go.objName : objName;
			set { if (this is Component c && c.go is not null) c.go.objName = value; else objName = value; }
		}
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

		public static Object Instantiate(Object original) => Clone(original, null, false, null, null);
		public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false, null, null);
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Clone(original, parent, instantiateInWorldSpace, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, true, position, rotation);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Clone(original, parent, true, position, rotation);
		public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false, null, null);
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, worldPositionStays, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, true, position, rotation);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Clone(original, parent, true, position, rotation);

		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t) { if (obj is not null && !obj.destroyed) PlayerLoop.destroyQueue.Add((obj, Time.time + t)); }
		public static void DestroyImmediate(Object obj) => PlayerLoop.Kill(obj);
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) => PlayerLoop.Kill(obj);
		public static void DontDestroyOnLoad(Object target) { }
		public static T FindObjectOfType<T>() where T : Object { foreach (var c in PlayerLoop.Live<T>()) return c; return null; }
		public static T FindObjectOfType<T>(bool includeInactive) where T : Object { foreach (var c in PlayerLoop.Live<T>(includeInactive)) return c; return null; }
		public static T[] FindObjectsOfType<T>() where T : Object => new List<T>(PlayerLoop.Live<T>()).ToArray();
		public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object => new List<T>(PlayerLoop.Live<T>(includeInactive)).ToArray();

		// ---- cloning: a GameObject hierarchy with its components; serialized fields copied, references into the hierarchy remapped
		static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.go;
			if (src is null)
			{
				var o = original is Material mat ? new Material(mat) : (Object)original.MemberwiseClone();
				o.objName = original.objName + "(Clone)";
				return o;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var root = CloneTree(src, map);
			root.objName = src.objName + "(Clone)";
			foreach (var pair in new List<KeyValuePair<object, object>>(map))
				if (pair.Key is Component c && c is not Transform) CopyFields(c, pair.Value, map);
			var t = root.transform;
			if (pos.HasValue)
			{
				t.lp = pos.Value; t.lr = rot.Value;
				if (parent is not null) { t.SetParent(parent, true); t.ls = src.transform.ls; }
			}
			else if (parent is null || worldStays)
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
			var g = new GameObject(src.objName) { tag = src.tag, layer = src.layer, selfActive = src.selfActive };
			map[src] = g;
			var st = src.transform;
			Transform t = g.transform;
			if (st is RectTransform sr)
			{
				var rt = new RectTransform { anchoredPosition = sr.anchoredPosition, sizeDelta = sr.sizeDelta, anchorMin = sr.anchorMin, anchorMax = sr.anchorMax, pivot = sr.pivot };
				g.ReplaceTransform(rt);
				t = rt;
			}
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
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, Type.EmptyTypes) { }
		public GameObject(string name, params Type[] components)
		{
			objName = name;
			PlayerLoop.objects.Add(this);
			Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
			foreach (var t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}

		public Transform transform => comps.Count > 0 ? comps[0] as Transform : null;
		public GameObject gameObject => this;
		public bool activeSelf => selfActive;
		public bool activeInHierarchy => !destroyed && selfActive && (transform?.p is null || transform.p.go.activeInHierarchy);
		public bool isStatic { get; set; }
		public void SetActive(bool value)
		{
			if (selfActive == value || destroyed) return;
			selfActive = value;
			PlayerLoop.Sync(this);
		}
		public bool CompareTag(string t) => tag == t;

		internal void Attach(Component c)
		{
			c.go = this;
			comps.Add(c);
			PlayerLoop.components.Add(c);
		}
		internal void ReplaceTransform(Transform n)
		{
			var old = transform;
			n.lp = old.lp; n.lr = old.lr; n.ls = old.ls; n.p = old.p; n.children.AddRange(old.children);
			foreach (var ch in old.children) ch.p = n;
			if (old.p is not null) old.p.children[old.p.children.IndexOf(old)] = n;
			n.go = this; comps[0] = n;
			PlayerLoop.components.Remove(old); PlayerLoop.components.Add(n);
			old.destroyed = true;
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform) || type == typeof(Transform))
			{
				if (type == typeof(RectTransform) && transform is not RectTransform) ReplaceTransform(new RectTransform());
				return transform;
			}
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			c.Sync(activeInHierarchy);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public T GetComponent<T>() { foreach (var c in comps) if (c is T t && !c.destroyed) return t; return default; }
		public Component GetComponent(Type type) { foreach (var c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
		public Component GetComponent(string type) { foreach (var c in comps) if (c.GetType().Name == type && !c.destroyed) return c; return null; }
		public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
		public T[] GetComponents<T>() { var l = new List<T>(); foreach (var c in comps) if (c is T t && !c.destroyed) l.Add(t); return l.ToArray(); }
		public Component[] GetComponents(Type type) { var l = new List<Component>(); foreach (var c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) l.Add(c); return l.ToArray(); }
		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive) { foreach (var c in InChildren(includeInactive)) if (c is T t) return t; return default; }
		public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
		public Component GetComponentInChildren(Type type, bool includeInactive) { foreach (var c in InChildren(includeInactive)) if (type.IsInstanceOfType(c)) return c; return null; }
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); foreach (var c in InChildren(includeInactive)) if (c is T t) l.Add(t); return l.ToArray(); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { var l = new List<Component>(); foreach (var c in InChildren(includeInactive)) if (type.IsInstanceOfType(c)) l.Add(c); return l.ToArray(); }
		public T GetComponentInParent<T>() { for (var t = transform; t is not null; t = t.p) if (t.go.activeInHierarchy) { var c = t.go.GetComponent<T>(); if (c != null) return c; } return default; }
		public T[] GetComponentsInParent<T>(bool includeInactive = false) { var l = new List<T>(); for (var t = transform; t is not null; t = t.p) if (includeInactive || t.go.activeInHierarchy) l.AddRange(t.go.GetComponents<T>()); return l.ToArray(); }
		IEnumerable<Component> InChildren(bool inactive)
		{
			if (!inactive && !activeInHierarchy) yield break;
			foreach (var c in comps.ToArray()) if (!c.destroyed) yield return c;
			foreach (var ch in transform.children.ToArray())
				foreach (var c in ch.go.InChildren(inactive)) yield return c;
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null);
		public void SendMessage(string methodName, object value)
		{
			foreach (var c in comps.ToArray()) if (c is MonoBehaviour m) PlayerLoop.Send(m, methodName, value == null ? Array.Empty<object>() : new[] { value });
		}

		public static GameObject Find(string name)
		{
			if (name.Contains('/'))
			{
				var parts = name.TrimStart('/').Split('/', 2);
				foreach (var g in PlayerLoop.objects)
					if (g.objName == parts[0] && g.transform.p is null && g.activeInHierarchy)
					{
						var t = parts.Length > 1 ? g.transform.Find(parts[1]) : g.transform;
						if (t is not null && t.go.activeInHierarchy) return t.go;
					}
				return null;
			}
			foreach (var g in PlayerLoop.objects) if (g.objName == name && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) { foreach (var g in PlayerLoop.objects) if (g.tag == tag && g.activeInHierarchy) return g; return null; }
		public static GameObject[] FindGameObjectsWithTag(string tag) => PlayerLoop.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public bool CompareTag(string t) => go.tag == t;
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type type) => go.GetComponent(type);
		public Component GetComponent(string type) => go.GetComponent(type);
		public bool TryGetComponent<T>(out T component) => go.TryGetComponent(out component);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public Component[] GetComponents(Type type) => go.GetComponents(type);
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive) => go.GetComponentInChildren<T>(includeInactive);
		public Component GetComponentInChildren(Type type) => go.GetComponentInChildren(type, false);
		public Component GetComponentInChildren(Type type, bool includeInactive) => go.GetComponentInChildren(type, includeInactive);
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => go.GetComponentsInChildren(type, includeInactive);
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
		public T[] GetComponentsInParent<T>(bool includeInactive = false) => go.GetComponentsInParent<T>(includeInactive);
		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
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
		public bool useGUILayout = true;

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
			var c = new Coroutine { owner = this, root = routine };
			c.stack.Push(routine);
			PlayerLoop.coroutines.Add(c);
			c.Run();
			return c;
		}
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var r = PlayerLoop.Call(this, methodName, value == null ? Array.Empty<object>() : new[] { value }) as IEnumerator;
			var c = r is null ? null : StartCoroutine(r);
			if (c is not null) c.method = methodName;
			return c;
		}
		public void StopCoroutine(Coroutine routine) { if (routine is not null) routine.Stop(); }
		public void StopCoroutine(IEnumerator routine) { foreach (var c in PlayerLoop.coroutines) if (c.owner == (object)this && c.root == routine) c.Stop(); }
		public void StopCoroutine(string methodName) { foreach (var c in PlayerLoop.coroutines) if (c.owner == (object)this && c.method == methodName) c.Stop(); }
		public void StopAllCoroutines() { foreach (var c in PlayerLoop.coroutines) if (c.owner == (object)this) c.Stop(); }

		public void Invoke(string methodName, float time) => Later(methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Later(methodName, time, repeatRate);
		public void CancelInvoke() { foreach (var c in PlayerLoop.coroutines) if (c.owner == (object)this && c.invoke != null) c.Stop(); }
		public void CancelInvoke(string methodName) { foreach (var c in PlayerLoop.coroutines) if (c.owner == (object)this && c.invoke == methodName) c.Stop(); }
		public bool IsInvoking(string methodName) { foreach (var c in PlayerLoop.coroutines) if (c.owner == (object)this && c.invoke == methodName && !c.done) return true; return false; }
		public bool IsInvoking() { foreach (var c in PlayerLoop.coroutines) if (c.owner == (object)this && c.invoke != null && !c.done) return true; return false; }
		void Later(string m, float time, float rate)
		{
			var c = new Coroutine { owner = this, invoke = m };
			c.stack.Push(Invoker(m, time, rate));
			PlayerLoop.coroutines.Add(c);
			c.Run();
		}
		IEnumerator Invoker(string m, float time, float rate)
		{
			yield return new WaitForSeconds(time);
			do { PlayerLoop.Send(this, m); if (rate >= 0) yield return new WaitForSeconds(rate); } while (rate >= 0);
		}
		public static void print(object message) => Debug.Log(message);
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
		public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);
	}
}
