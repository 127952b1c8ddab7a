// Stand-in for UnityEngine's device and app surface: Screen (1080x1920), Application, Debug.
using System;
using System.IO;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public static class Screen
	{
		public static int width => 1080;
		public static int height => 1920;
	}

	public static class Application
	{
		public static string dataPath => AppContext.BaseDirectory;
		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		public static string identifier => "com.telretor.game";
		/// <summary>Settable in the stand-in: the host's `offline` and `online` commands.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
	}

	/// <summary>Writes to standard error (standard output stays for the host).</summary>
	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
		public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
		public static void LogException(Exception exception, Object context) => LogException(exception);
	}
}
