// Stand-in for UnityEngine.Events (UnityEvent), UnityEngine.SceneManagement (no scenes here: the host builds the one
// scene) and UnityEngine.Assertions (+ .Must).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

	[Serializable]
	public abstract class UnityEventBase
	{
		public int GetPersistentEventCount() => 0;
		public abstract void RemoveAllListeners();
	}
	/// <summary>A scene's binding (e.g. a button's handler): listeners run in order on Invoke.</summary>
	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void RemoveListener(UnityAction call) => calls.Remove(call);
		public override void RemoveAllListeners() => calls.Clear();
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}
	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
		public override void RemoveAllListeners() => calls.Clear();
		public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
	}
	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		readonly List<UnityAction<T0, T1>> calls = new List<UnityAction<T0, T1>>();
		public void AddListener(UnityAction<T0, T1> call) => calls.Add(call);
		public void RemoveListener(UnityAction<T0, T1> call) => calls.Remove(call);
		public override void RemoveAllListeners() => calls.Clear();
		public void Invoke(T0 arg0, T1 arg1) { foreach (var c in calls.ToArray()) c(arg0, arg1); }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
		public bool isLoaded => true;
		public bool IsValid() => true;
		public GameObject[] GetRootGameObjects() => PlayerLoop.objects.FindAll(g => g.transform.parent is null).ToArray();
	}
	public static class SceneManager
	{
		static Scene active = new Scene { name = "Main", buildIndex = 0 };
		public static int sceneCount => 1;
		public static int sceneCountInBuildSettings => 1;
		/// <summary>Raised by LoadScene; the stand-in loads no scene itself (the host builds it).</summary>
		public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static Scene GetActiveScene() => active;
		public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => Load(new Scene { name = active.name, buildIndex = sceneBuildIndex }, mode);
		public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
		public static void LoadScene(string sceneName, LoadSceneMode mode) => Load(new Scene { name = sceneName, buildIndex = active.buildIndex }, mode);
		public static AsyncOperation LoadSceneAsync(string sceneName) { LoadScene(sceneName); return new AsyncOperation(); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { LoadScene(sceneBuildIndex); return new AsyncOperation(); }
		static void Load(Scene s, LoadSceneMode mode) { active = s; sceneLoaded?.Invoke(s, mode); }
	}
}

namespace UnityEngine.Assertions
{
	public class AssertionException : Exception
	{
		public AssertionException(string message, string userMessage) : base(userMessage is null ? message : message + "\n" + userMessage) { }
	}
	public static class Assert
	{
		public static bool raiseExceptions = true;
		internal static void Fail(string message, string user)
		{
			if (raiseExceptions) throw new AssertionException(message, user);
			Debug.LogError(message + " " + user);
		}
		public static void IsTrue(bool condition) => IsTrue(condition, null);
		public static void IsTrue(bool condition, string message) { if (!condition) Fail("Value was False", message); }
		public static void IsFalse(bool condition) => IsFalse(condition, null);
		public static void IsFalse(bool condition, string message) { if (condition) Fail("Value was True", message); }
		public static void IsNull<T>(T value) where T : class => IsNull(value, null);
		public static void IsNull<T>(T value, string message) where T : class { if (!(value is Object o ? o == null : value is null)) Fail("Value was not Null", message); }
		public static void IsNotNull<T>(T value) where T : class => IsNotNull(value, null);
		public static void IsNotNull<T>(T value, string message) where T : class { if (value is Object o ? o == null : value is null) Fail("Value was Null", message); }
		public static void AreEqual<T>(T expected, T actual) => AreEqual(expected, actual, null);
		public static void AreEqual<T>(T expected, T actual, string message) { if (!EqualityComparer<T>.Default.Equals(expected, actual)) Fail($"Values are not equal. Expected: {expected} == {actual}", message); }
		public static void AreNotEqual<T>(T expected, T actual) => AreNotEqual(expected, actual, null);
		public static void AreNotEqual<T>(T expected, T actual, string message) { if (EqualityComparer<T>.Default.Equals(expected, actual)) Fail($"Values are equal. Expected: {expected} != {actual}", message); }
		public static void AreApproximatelyEqual(float expected, float actual) { if (!Mathf.Approximately(expected, actual)) Fail($"Values are not close enough. {expected} {actual}", null); }
	}
}

namespace UnityEngine.Assertions.Must
{
	public static class MustExtensions
	{
		public static void MustBeTrue(this bool value) => Assert.IsTrue(value);
		public static void MustBeTrue(this bool value, string message) => Assert.IsTrue(value, message);
		public static void MustBeFalse(this bool value) => Assert.IsFalse(value);
		public static void MustBeFalse(this bool value, string message) => Assert.IsFalse(value, message);
		public static void MustBeEqual<T>(this T actual, T expected) => Assert.AreEqual(expected, actual);
		public static void MustNotBeEqual<T>(this T actual, T expected) => Assert.AreNotEqual(expected, actual);
		public static void MustBeNull<T>(this T expected) where T : class => Assert.IsNull(expected);
		public static void MustNotBeNull<T>(this T expected) where T : class => Assert.IsNotNull(expected);
	}
}
