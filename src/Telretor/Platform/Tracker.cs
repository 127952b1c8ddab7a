using System;

namespace Telretor.Platform
{
	/// <summary>Events the game reports to analytics.</summary>
	public enum FireEvent
	{
		TUTORIAL_BEGIN
	}

	/// <summary>Counters the game reports to analytics.</summary>
	public enum CountType
	{
		ALLSONGS
	}

	/// <summary>
	/// Analytics. Each report prints one line: the screen shown (its name from the controller), an event
	/// with the screen it happened on, or a counter with its value.
	/// </summary>
	public static class Tracker
	{
		/// <summary>Reports events.</summary>
		public static readonly Events __n71ed5f05b2a20d9800a640fb = new Events();

		/// <summary>Reports the screen the controller shows now.</summary>
		public static readonly Screens __n50f82c4ba26ac7ec6459a03e = new Screens();

		internal static string ScreenName()
		{
			var controller = Telretor.Controllers.Controller.Instance;
			return controller != null ? controller.GetScreenName() : string.Empty;
		}

		internal static void Print(string line)
		{
			Console.WriteLine("analytics: " + line);
		}

		public class Events
		{
			/// <summary>Reports the event (with its parameter, when not empty) on the current screen.</summary>
			public void Send(FireEvent value, string parameter)
			{
				string line = "event " + value + " on " + ScreenName();

				if (!string.IsNullOrEmpty(parameter))
				{
					line += " (" + parameter + ")";
				}

				Print(line);
			}
		}

		public class Screens
		{
			/// <summary>Reports the screen change with controller.GetScreenName().</summary>
			public void Send()
			{
				Print("screen " + ScreenName());
			}
		}
	}

	/// <summary>Analytics counters (user properties).</summary>
	public static class TrackCounter
	{
		public static void UpdateCounter(CountType type, int value)
		{
			Tracker.Print("counter " + type + " " + value);
		}
	}
}
