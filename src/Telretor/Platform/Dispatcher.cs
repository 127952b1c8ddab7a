using System;
using System.Collections.Generic;
using UnityEngine;

namespace Telretor.Platform
{
	/// <summary>
	/// Hidden object that lets the static platform classes work frame by frame: callbacks that must not run
	/// inside the caller's own call (Later) and steps that run each frame until they report done (Run).
	/// </summary>
	internal sealed class Dispatcher : MonoBehaviour
	{
		static Dispatcher instance;
		static readonly List<Action> later = new List<Action>();
		static readonly List<Func<float, bool>> steps = new List<Func<float, bool>>();

		/// <summary>Runs the action on the next frame.</summary>
		internal static void Later(Action action)
		{
			Ensure();
			later.Add(action);
		}

		/// <summary>Calls step with the frame time every frame until it returns false.</summary>
		internal static void Run(Func<float, bool> step)
		{
			Ensure();
			steps.Add(step);
		}

		static void Ensure()
		{
			if (instance == null)
			{
				later.Clear();
				steps.Clear();

				var node = new GameObject("Telretor.Platform");
				DontDestroyOnLoad(node);
				instance = node.AddComponent<Dispatcher>();
			}
		}

		void Update()
		{
			float deltaTime = Time.unscaledDeltaTime;

			foreach (var step in steps.ToArray())
			{
				if (!step(deltaTime))
				{
					steps.Remove(step);
				}
			}

			if (later.Count > 0)
			{
				var actions = later.ToArray();
				later.Clear();

				foreach (var action in actions)
				{
					action();
				}
			}
		}

		void OnDestroy()
		{
			if (instance == this)
			{
				later.Clear();
				steps.Clear();
			}
		}
	}
}
