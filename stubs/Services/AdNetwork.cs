// Stand-in for the ad network SDK (rewarded, interstitial and banner ads): it shows nothing, reports every
// rewarded and interstitial ad as watched to the end through its callback on the next frame, and does nothing
// for banners.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StandIns.Services
{
	public static class AdNetwork
	{
		static readonly List<Action> pending = new List<Action>();

		static AdNetwork()
		{
			PlayerLoop.Tick += Flush;
			PlayerLoop.Resetting += () => pending.Clear();
		}

		/// <summary>An ad of every kind is always loaded.</summary>
		public static bool IsLoaded()
		{
			return true;
		}

		/// <summary>Reports the rewarded ad as watched to the end on the next frame.</summary>
		public static void ShowRewarded(string placement, Action<bool> onClosed)
		{
			Later(() => onClosed(true));
		}

		/// <summary>Reports the interstitial ad as watched to the end on the next frame.</summary>
		public static void ShowInterstitial(string placement, Action<bool> onClosed)
		{
			Later(() => onClosed(true));
		}

		public static void ShowBanner(string placement)
		{
		}

		public static void HideBanner(string placement)
		{
		}

		static void Later(Action action)
		{
			pending.Add(action);
		}

		static void Flush(float deltaTime)
		{
			var actions = pending.ToArray();
			pending.Clear();

			foreach (var action in actions)
			{
				action();
			}
		}
	}
}
