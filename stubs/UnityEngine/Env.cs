// Stand-in for UnityEngine's device and app surface: Screen (1080x1920), Application, Debug, SystemInfo.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum SystemLanguage { English = 10, Unknown = 42 }
	public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public struct Resolution { public int width, height, refreshRate; }

	public static class Screen
	{
		public static int width => 1080;
		public static int height => 1920;
		public static float dpi => 420;
		public static Rect safeArea => new Rect(0, 0, width, height);
		public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static bool fullScreen { get; set; } = true;
		public static bool autorotateToPortrait { get; set; } = true;
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }
		public static void SetResolution(int width, int height, bool fullscreen) { }
	}

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static bool isEditor => false;
		public static bool isMobilePlatform => false;
		public static bool isPlaying => true;
		public static bool isFocused => true;
		public static string dataPath => AppContext.BaseDirectory;
		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		/// <summary>Settable in the stand-in (the host and tests point it at a folder of their own).</summary>
		public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
		public static string temporaryCachePath => Path.GetTempPath();
		public static string identifier => "com.telretor.game";
		public static string version => "1.0";
		public static string productName => "Game";
		public static string companyName => "Telretor";
		public static string unityVersion => "2019.4.0f1";
		public static SystemLanguage systemLanguage => SystemLanguage.English;
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		/// <summary>Settable in the stand-in (a test takes the network away).</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static void OpenURL(string url) => Console.WriteLine("open url: " + url);
		public static void Quit() => Console.WriteLine("application quit");
		public static void Quit(int exitCode) => Quit();
		public static event Action<string, string, LogType> logMessageReceived;
		internal static void Log(string msg, LogType type) => logMessageReceived?.Invoke(msg, "", type);
	}

	public class Logger
	{
		public bool logEnabled = true;
		public LogType filterLogType = LogType.Log;
	}

	/// <summary>Writes to standard error (standard output stays for the host); <c>Debug.unityLogger.logEnabled = false</c> silences it.</summary>
	public static class Debug
	{
		public static Logger unityLogger { get; } = new Logger();
		public static bool isDebugBuild => false;
		static void Write(string msg, LogType type)
		{
			if (unityLogger.logEnabled && (type == LogType.Exception || type <= unityLogger.filterLogType)) Console.Error.WriteLine(msg);
			Application.Log(msg, type);
		}
		public static void Log(object message) => Write(message?.ToString(), LogType.Log);
		public static void Log(object message, Object context) => Log(message);
		public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
		public static void LogWarning(object message) => Write(message?.ToString(), LogType.Warning);
		public static void LogWarning(object message, Object context) => LogWarning(message);
		public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
		public static void LogError(object message) => Write(message?.ToString(), LogType.Error);
		public static void LogError(object message, Object context) => LogError(message);
		public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
		public static void LogException(Exception exception) => Write(exception?.ToString(), LogType.Exception);
		public static void LogException(Exception exception, Object context) => LogException(exception);
		public static void Assert(bool condition) { if (!condition) LogError("Assertion failed"); }
		public static void Assert(bool condition, object message) { if (!condition) LogError(message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void Break() { }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier => "stand-in-device";
		public static string deviceModel => "stand-in";
		public static string deviceName => "stand-in";
		public static string operatingSystem => Environment.OSVersion.ToString();
		public static int systemMemorySize => 4096;
		public static int processorCount => Environment.ProcessorCount;
		public static bool supportsVibration => true;
	}
}
