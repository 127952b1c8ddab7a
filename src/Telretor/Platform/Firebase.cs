using StandIns.Services;

namespace Telretor.Platform
{
	/// <summary>Remote config: values set on the server; a key without a value reads as "" (or 0).</summary>
	public class Firebase
	{
		public static readonly Firebase Instance = new Firebase();

		public static string GetString(string key)
		{
			string value;

			if (RemoteConfig.TryGetValue(key, out value) && value != null)
			{
				return value;
			}

			return string.Empty;
		}

		public int GetInt(string key)
		{
			int value;
			return int.TryParse(GetString(key), out value) ? value : 0;
		}
	}
}
