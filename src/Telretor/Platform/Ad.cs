using System;
using StandIns.Services;

namespace Telretor.Platform
{
	/// <summary>
	/// Rewarded, interstitial and banner ads. Ads are ON until Disable (the "noads" purchase) turns them OFF;
	/// the state is kept in Storage. Rewarded ads still play when ads are OFF, interstitials and banners do not.
	/// Show reports progress (true while the ad runs, false once it is closed) and then the result.
	/// </summary>
	public static class Ad
	{
		/// <summary>Ads on or off (obfuscated name of the state and of its enum, as the callers use them).</summary>
		public enum __n6979c6480466e908796bb26e
		{
			ON = 0,
			OFF = 1,
			__n4175d1e9c93dce80bb423f8f = ON,
			__nd9e32e07d740f2243ab5cb9f = OFF
		}

		public enum EStatus
		{
			NONE,
			LOADED,
			SHOWING
		}

		/// <summary>Screens on which the banner is displayed or hidden.</summary>
		public enum Screen
		{
			APPLICATION,
			POPUP,
			MAIN,
			CAMERA
		}

		// Placements, under each name the callers use for them.

		public enum __n00b8267c50cdb963ba430e6b
		{
			APP,
			REWARDED,
			BANNER,
			INTERSTITIAL,
			__nec98b63f3baa068dc39ed2e1,
			__n2915cc76b950cbd5c3875175,
			__n2bc9b5f80ea48dfa3627acb8
		}

		public enum Placement
		{
			ENDLESS_REWARDED,
			Revive
		}

		public enum Type
		{
			BONUS,
			ACTION2
		}

		public enum AdType
		{
			SKIP,
			INCOME,
			REVIVE,
			ACHIEVE,
			BOOST
		}

		public enum Key
		{
			VIDEO
		}

		public enum Format
		{
			BANNER
		}

		const string StateKey = "telretor.platform.ad.state";

		static bool showing;

		/// <summary>What the last rewarded ad is for.</summary>
		public static RewardType rewardType;

		public static __n6979c6480466e908796bb26e __ne168ea6028c828bb161e532e
		{
			get { return (__n6979c6480466e908796bb26e)global::Storage.GetInt(StateKey); }
		}

		/// <summary>SHOWING while an ad runs, LOADED when an interstitial is ready, NONE when ads are off.</summary>
		public static EStatus State
		{
			get
			{
				if (showing)
				{
					return EStatus.SHOWING;
				}

				if (__ne168ea6028c828bb161e532e == __n6979c6480466e908796bb26e.OFF || !AdNetwork.IsLoaded())
				{
					return EStatus.NONE;
				}

				return EStatus.LOADED;
			}
		}

		/// <summary>Turns ads off for good (after the "noads" purchase or its restore).</summary>
		public static void Disable()
		{
			global::Storage.SetInt(StateKey, (int)__n6979c6480466e908796bb26e.OFF);
			global::Storage.Save();
			AdNetwork.HideBanner(Screen.MAIN.ToString());
		}

		/// <summary>
		/// Shows the ad for the placement. onProcess(true) when it starts and onProcess(false) when it is
		/// closed, then onResult(true) when it was watched to the end. A banner placement displays the banner
		/// and reports nothing.
		/// </summary>
		public static void Show(Enum placement, Action<bool> onResult, Action<bool> onProcess)
		{
			string name = placement.ToString();
			bool interstitial = name == "INTERSTITIAL" || name == "APP";

			if (name == "BANNER")
			{
				Display(placement);
				return;
			}

			if (interstitial && __ne168ea6028c828bb161e532e == __n6979c6480466e908796bb26e.OFF)
			{
				if (onResult != null)
				{
					Dispatcher.Later(()=> onResult(false));
				}
				return;
			}

			showing = true;

			if (onProcess != null)
			{
				onProcess(true);
			}

			Action<bool> closed = (watched)=> {
				showing = false;

				if (onProcess != null)
				{
					onProcess(false);
				}

				if (onResult != null)
				{
					onResult(watched);
				}
			};

			if (interstitial)
			{
				AdNetwork.ShowInterstitial(name, closed);
			}
			else
			{
				AdNetwork.ShowRewarded(name, closed);
			}
		}

		/// <summary>Displays the banner on the screen or placement, while ads are on.</summary>
		public static void Display(Enum screen)
		{
			if (__ne168ea6028c828bb161e532e == __n6979c6480466e908796bb26e.ON)
			{
				AdNetwork.ShowBanner(screen.ToString());
			}
		}

		/// <summary>Hides the banner on the screen or placement.</summary>
		public static void Hide(Enum screen)
		{
			AdNetwork.HideBanner(screen.ToString());
		}

		/// <summary>A round starts: the game banner is displayed.</summary>
		public static void OnGame(Action<bool> onResult, Action<bool> onProcess)
		{
			Display(Screen.MAIN);
		}

		/// <summary>
		/// A round ends: the interstitial runs while ads are on (onProcess true, then false) and onResult
		/// reports whether it was watched; with ads off onResult(false) comes at once.
		/// </summary>
		public static void OnFinish(Action<bool> onResult, Action<bool> onProcess)
		{
			Show(__n00b8267c50cdb963ba430e6b.INTERSTITIAL, onResult, onProcess);
		}
	}

	/// <summary>What a rewarded ad is watched for.</summary>
	public enum RewardType
	{
		NONE,
		Revive
	}
}
