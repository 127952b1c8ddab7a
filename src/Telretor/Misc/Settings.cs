using Telretor.Platform;

namespace Telretor
{
	/// <summary>
	/// Application settings: the design resolution the interface is laid out in, the remote config key of
	/// the song list, and the experiment segment (read from remote config; segment B when it has no value).
	/// </summary>
	public static class Settings
	{
		const float DesignResolutionWidth = 1080f;
		const float DesignResolutionHeight = 1920f;

		const string SongConfigKey = "structure_songs";
		const string SegmentKey = "segment";

		public static float GetDesignResolutionWidth()
		{
			return DesignResolutionWidth;
		}

		public static float GetDesignResolutionHeight()
		{
			return DesignResolutionHeight;
		}

		/// <summary>Remote config key that holds the song list.</summary>
		public static string GetSongConfig()
		{
			return SongConfigKey;
		}

		/// <summary>True when remote config puts this player in experiment segment A.</summary>
		public static bool IsSegmentA()
		{
			return Firebase.GetString(SegmentKey) == "A";
		}
	}
}
