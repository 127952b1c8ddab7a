// Stand-in for the device's vibration motor: prints one line per vibration with its pattern.
using System;

namespace StandIns.Services
{
	public static class VibrationMotor
	{
		public static bool HasMotor()
		{
			return true;
		}

		public static void Vibrate(string pattern)
		{
			Console.WriteLine("vibrate: " + pattern);
		}
	}
}
