// Stand-in for the remote config service (Firebase Remote Config): it holds no values, so every key reads as
// missing and the game uses its bundled data.
namespace StandIns.Services
{
	public static class RemoteConfig
	{
		/// <summary>Returns false: no key has a value.</summary>
		public static bool TryGetValue(string key, out string value)
		{
			value = null;
			return false;
		}
	}
}
