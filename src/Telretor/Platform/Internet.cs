/*
 * Maps Unity's reachability to OFF, MOBILE or WIFI; carrier data gives MOBILE, local network gives
 * WIFI, and any other value, including NotReachable, gives OFF.
 */
using UnityEngine;

namespace Telretor.Platform
{
	/// <summary>Network reachability.</summary>
	public static class Internet
	{
		public enum EStatus
		{
			OFF = 0,
			MOBILE,
			WIFI
		}

		public static EStatus Status()
		{
			switch (UnityEngine.Application.internetReachability)
			{
			case NetworkReachability.ReachableViaCarrierDataNetwork:
				return EStatus.MOBILE;
			case NetworkReachability.ReachableViaLocalAreaNetwork:
				return EStatus.WIFI;
			}

			return EStatus.OFF;
		}
	}
}
