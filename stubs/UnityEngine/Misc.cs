// Stand-in for UnityEngine.Events (UnityEvent); UnityEngine.SceneManagement, UnityEngine.Assertions and
// UnityEngine.Assertions.Must are only named in the game's using directives, so each holds an empty class.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	/// <summary>A scene's binding (e.g. a button's handler): listeners run in order on Invoke.</summary>
	[Serializable]
	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}

namespace UnityEngine.Assertions
{
	public static class Assert { }
}

namespace UnityEngine.Assertions.Must
{
	public static class MustExtensions { }
}
