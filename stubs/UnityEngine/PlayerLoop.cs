// Stand-in for Unity's player loop (stand-in-only API for the host): frames, messages by name, coroutines, Destroy;
// also Time, Input and the yield instructions.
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
		internal static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>Raised every frame after Update with the scaled delta time (DOTween advances on it).</summary>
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
			RunCoroutines(false);
			AudioSource.Step(Time.unscaledDeltaTime);
			foreach (var b in behaviours.ToArray())
				if (b.live && b.started && !b.destroyed) Send(b, "LateUpdate");
			RunCoroutines(true);
			foreach (var d in destroyQueue.ToArray())
				if (d.at <= Time.time) { destroyQueue.Remove(d); Kill(d.obj); }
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
			foreach (var g in objects.ToArray()) if (g.transform?.p is null) Kill(g);
			foreach (var g in objects.ToArray()) Kill(g);
			objects.Clear(); components.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear();
			Time.Reset();
			Physics.Clear();
			Input.SetMouse(Vector3.zero, false);
			Input.Advance();
			Resetting?.Invoke();
		}

		internal static IEnumerable<T> Live<T>(bool inactive = false)
		{
			foreach (var c in components.ToArray())
				if (c is T t && !c.destroyed && (inactive || c.go.activeInHierarchy && (c is not Behaviour b || b.enabled))) yield return t;
			if (typeof(T) == typeof(GameObject) || typeof(T) == typeof(Object))
				foreach (var g in objects.ToArray()) if (g is T t && (inactive || g.activeInHierarchy)) yield return t;
		}

		// ---- messages by name, found anywhere in the class hierarchy, called through the virtual
		internal static object Send(Component target, string name, params object[] args)
		{
			var r = Call(target, name, args);
			return r is IEnumerator e && target is MonoBehaviour mb ? mb.StartCoroutine(e) : r;
		}
		internal static object Call(Component target, string name, object[] args)
		{
			var m = Find(target.GetType(), name, args);
			if (m is null) return null;
			try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); return null; }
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
		internal static void Kill(Object o)
		{
			if (o is null || o.destroyed) return;
			if (o is GameObject g)
			{
				g.selfActive = false;
				Sync(g);
				Dispose(g);
				g.transform.p?.children.Remove(g.transform);
			}
			else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (o is Component c)
			{
				if (c is MonoBehaviour m)
				{
					if (m.live) { m.live = false; Send(m, "OnDisable"); }
					if (m.awoken) Send(m, "OnDestroy");
					StopOwned(m);
				}
				c.destroyed = true;
				c.go.comps.Remove(c);
				components.Remove(c);
			}
			else o.destroyed = true;
		}
		static void Dispose(GameObject g)
		{
			// Already inactive in the hierarchy; stays so when an OnDestroy below unparents it.
			g.selfActive = false;
			foreach (var ch in g.transform.children.ToArray()) Dispose(ch.go);
			foreach (var c in g.comps.ToArray())
			{
				if (c is MonoBehaviour m && m.awoken && !m.destroyed) Send(m, "OnDestroy");
				if (c is MonoBehaviour mb) StopOwned(mb);
				c.destroyed = true;
				components.Remove(c);
			}
			g.destroyed = true;
			objects.Remove(g);
		}
		static void StopOwned(MonoBehaviour m) { foreach (var c in coroutines) if (c.owner == (object)m) c.Stop(); }

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (var c in coroutines.ToArray())
			{
				if (c.done || c.frame == Time.frameCount && !endOfFrame) continue;
				if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.Stop(); continue; }
				if ((c.wait is WaitForEndOfFrame) != endOfFrame) continue;
				if (c.Ready()) c.Run();
			}
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public virtual void Reset() { }
	}
	public sealed class WaitForSecondsRealtime : CustomYieldInstruction
	{
		readonly float until;
		public WaitForSecondsRealtime(float time) { until = Time.unscaledTime + time; }
		public override bool keepWaiting => Time.unscaledTime < until;
	}
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting => !predicate();
	}
	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting => predicate();
	}
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; } = true;
		public float progress => isDone ? 1 : 0;
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
		public event Action<AsyncOperation> completed { add => value(this); remove { } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string method, invoke;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal int frame = -1;
		internal bool done;

		internal void Stop() { done = true; stack.Clear(); }
		internal bool Ready() => wait switch
		{
			WaitForSeconds _ => Time.time >= until,
			CustomYieldInstruction y => !y.keepWaiting,
			Coroutine c => c.done,
			AsyncOperation a => a.isDone,
			_ => true,
		};
		// runs until the routine waits for something or ends
		internal void Run()
		{
			wait = null;
			while (!done)
			{
				if (stack.Count == 0) { done = true; return; }
				var e = stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); Stop(); return; }
				if (done) return;
				if (!more) { stack.Pop(); continue; }
				var y = e.Current;
				if (y is IEnumerator n && y is not CustomYieldInstruction) { stack.Push(n); continue; }
				wait = y;
				frame = Time.frameCount;
				if (y is WaitForSeconds w) until = Time.time + w.seconds;
				return;
			}
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale { get; set; } = 1;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float fixedTime => time;
		public static float smoothDeltaTime => deltaTime;
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		public static int frameCount { get; private set; }
		public static float realtimeSinceStartup => unscaledTime;
		public static float timeSinceLevelLoad => time;
		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt; deltaTime = dt * timeScale;
			unscaledTime += dt; time += deltaTime; frameCount++;
		}
		internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = 0; timeScale = 1; frameCount = 0; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Mouse0 = 323, Mouse1 = 324 }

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
		public static int touchCount => 0;
		public static Touch[] touches => new Touch[0];
		public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
		public static bool touchSupported => false;
		public static bool multiTouchEnabled { get; set; }
		public static bool anyKey => now;
		public static bool anyKeyDown => now && !was;
		public static bool GetKey(KeyCode key) => key == KeyCode.Mouse0 && now;
		public static bool GetKeyDown(KeyCode key) => key == KeyCode.Mouse0 && now && !was;
		public static bool GetKeyUp(KeyCode key) => key == KeyCode.Mouse0 && !now && was;
		public static float GetAxis(string axisName) => 0;
	}
}
