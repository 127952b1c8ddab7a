using System;
using StandIns.Services;

namespace Telretor.Platform
{
	/// <summary>Vibration with its on/off state kept in Storage (ON unless turned off).</summary>
	public static class Vibration
	{
		/// <summary>On or off.</summary>
		public enum __n420f98d86911c5b8db21220c
		{
			ON = 0,
			OFF = 1
		}

		/// <summary>Pulse lengths.</summary>
		public enum __n82da736b64ae1837c994220e
		{
			FAST,
			MEDIUM
		}

		/// <summary>Haptic patterns.</summary>
		public enum Pattern
		{
			CLEAN,
			INTERACTION,
			LIGHT,
			MODS,
			NOPE,
			PEEK,
			POP
		}

		const string StateKey = "telretor.platform.vibration.state";

		public static __n420f98d86911c5b8db21220c __ne168ea6028c828bb161e532e
		{
			get { return (__n420f98d86911c5b8db21220c)global::Storage.GetInt(StateKey); }
		}

		/// <summary>True when the device has a vibration motor.</summary>
		public static bool Support()
		{
			return VibrationMotor.HasMotor();
		}

		/// <summary>Turns vibration off when it is on, and on when it is off.</summary>
		public static void ChangeState()
		{
			var state = __ne168ea6028c828bb161e532e == __n420f98d86911c5b8db21220c.ON ? __n420f98d86911c5b8db21220c.OFF : __n420f98d86911c5b8db21220c.ON;
			global::Storage.SetInt(StateKey, (int)state);
			global::Storage.Save();
		}

		/// <summary>Vibrates with the pulse or pattern, while vibration is on.</summary>
		public static void Vibrate(Enum pattern)
		{
			if (__ne168ea6028c828bb161e532e == __n420f98d86911c5b8db21220c.ON && Support())
			{
				VibrationMotor.Vibrate(pattern.ToString());
			}
		}
	}
}
