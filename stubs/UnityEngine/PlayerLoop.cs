// Stand-in for Unity's player loop (stand-in-only API for the host): frames, messages by name, coroutines, Destroy;
// also Time and Input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>Raised every frame after Update with the delta time (DOTween advances on it).</summary>
		public static event Action<float> Tick;
		/// <summary>Raised by Reset after every object is destroyed.</summary>
		public static event Action Resetting;

		/// <summary>Runs one frame of the given length in seconds.</summary>
		public static void Step(float deltaTime)
		{
			Time.Advance(deltaTime);
			Input.Advance();
			foreach (var b in behaviours.ToArray())
				if (b.live && !b.started && !b.destroyed) { b.started = true; Send(b, "Start"); }
			// As in Unity, the physics step (with its collision messages) comes before Update.
			Physics.Step(Time.deltaTime);
			foreach (var b in behaviours.ToArray())
				if (b.live && b.started && !b.destroyed) Send(b, "Update");
			Tick?.Invoke(Time.deltaTime);
			RunCoroutines();
			AudioSource.Step(Time.unscaledDeltaTime);
			foreach (var b in behaviours.ToArray())
				if (b.live && b.started && !b.destroyed) Send(b, "LateUpdate");
			foreach (var g in destroyQueue.ToArray()) { destroyQueue.Remove(g); Kill(g); }
			coroutines.RemoveAll(c => c.done);
			behaviours.RemoveAll(b => b.destroyed);
		}

		public static void SendApplicationPause(bool paused) => Broadcast("OnApplicationPause", paused);
		public static void SendApplicationFocus(bool focused) => Broadcast("OnApplicationFocus", focused);
		static void Broadcast(string message, bool value)
		{
			foreach (var b in behaviours.ToArray()) if (b.live && !b.destroyed) Send(b, message, value);
		}

		/// <summary>Destroys every object, resets Time and Input, raises Resetting.</summary>
		public static void Reset()
		{
			foreach (var g in objects.ToArray()) if (g.transform.p is null) Kill(g);
			foreach (var g in objects.ToArray()) Kill(g);
			objects.Clear(); components.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear();
			Time.Reset();
			Physics.Clear();
			Input.SetMouse(Vector3.zero, false);
			Input.Advance();
			Resetting?.Invoke();
		}

		internal static IEnumerable<T> Live<T>()
		{
			foreach (var c in components.ToArray())
				if (c is T t && !c.destroyed && c.go.activeInHierarchy && (c is not Behaviour b || b.enabled)) yield return t;
		}

		// ---- messages by name, found anywhere in the class hierarchy, called through the virtual
		internal static void Send(MonoBehaviour target, string name, params object[] args)
		{
			var m = Find(target.GetType(), name, args);
			if (m is null) return;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
		}
		static MethodInfo Find(Type type, string name, object[] args)
		{
			var key = (type, name, args.Length);
			if (methods.TryGetValue(key, out var found)) return found;
			MethodInfo zero = null;
			for (var t = type; t != null && t != typeof(MonoBehaviour) && found is null; t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					var ps = m.GetParameters();
					if (ps.Length == args.Length && (args.Length == 0 || args[0] == null || ps[0].ParameterType.IsInstanceOfType(args[0]))) { found = m; break; }
					if (ps.Length == 0) zero ??= m;
				}
			return methods[key] = found ?? zero;
		}

		// ---- activation: Awake/OnEnable/OnDisable for a GameObject and its children
		internal static void Sync(GameObject g)
		{
			if (g.destroyed) return;
			foreach (var c in g.comps.ToArray()) if (!c.destroyed) c.Sync(g.activeInHierarchy);
			foreach (var ch in g.transform.children.ToArray()) Sync(ch.go);
		}

		// ---- destruction
		static void Kill(GameObject g)
		{
			if (g.destroyed) return;
			g.selfActive = false;
			Sync(g);
			Dispose(g);
			g.transform.p?.children.Remove(g.transform);
		}
		static void Dispose(GameObject g)
		{
			// Already inactive in the hierarchy; stays so when an OnDestroy below unparents it.
			g.selfActive = false;
			foreach (var ch in g.transform.children.ToArray()) Dispose(ch.go);
			foreach (var c in g.comps.ToArray())
			{
				if (c is MonoBehaviour m && m.awoken && !m.destroyed) Send(m, "OnDestroy");
				if (c is MonoBehaviour mb) mb.StopAllCoroutines();
				c.destroyed = true;
				components.Remove(c);
			}
			g.destroyed = true;
			objects.Remove(g);
		}

		static void RunCoroutines()
		{
			foreach (var c in coroutines.ToArray())
			{
				if (c.done || c.frame == Time.frameCount) continue;
				if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.Stop(); continue; }
				c.Run();
			}
		}
	}

	/// <summary>A running routine; whatever it yields, it goes on in the next frame.</summary>
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame = -1;
		internal bool done;

		internal void Stop() => done = true;
		// runs the routine to its next yield or its end
		internal void Run()
		{
			frame = Time.frameCount;
			try { if (!routine.MoveNext()) done = true; }
			catch (Exception ex) { Debug.LogException(ex); Stop(); }
		}
	}

	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime => deltaTime;
		internal static int frameCount;
		internal static void Advance(float dt) { deltaTime = dt; frameCount++; }
		internal static void Reset() { deltaTime = 0; frameCount = 0; }
	}

	public static class Input
	{
		static Vector3 next, pos;
		static bool pressed, was, now;
		/// <summary>Stand-in only: the host sets the pointer; buttons derive from it frame by frame.</summary>
		public static void SetMouse(Vector3 position, bool pressed) { next = position; Input.pressed = pressed; }
		internal static void Advance() { was = now; now = pressed; pos = next; }
		public static Vector3 mousePosition => pos;
		public static bool GetMouseButton(int button) => button == 0 && now;
		public static bool GetMouseButtonDown(int button) => button == 0 && now && !was;
		public static bool GetMouseButtonUp(int button) => button == 0 && !now && was;
	}
}
