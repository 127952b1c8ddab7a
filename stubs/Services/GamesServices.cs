// Stand-in for the games services (Google Play Games / Game Center: sign-in, leaderboards, achievements):
// sign-in is refused with an error message, so the player is never signed in.
using System;

namespace StandIns.Services
{
	public static class GamesServices
	{
		public const string SignInError = "Games services are not available on this device";

		public static bool IsSignedIn()
		{
			return false;
		}

		/// <summary>Refuses the sign-in: reports false and the error message.</summary>
		public static void SignIn(Action<bool, string> onResult)
		{
			onResult(false, SignInError);
		}

		/// <summary>Shows nothing: there is no signed-in player.</summary>
		public static void ShowAchievements()
		{
		}

		/// <summary>Shows nothing: there is no signed-in player.</summary>
		public static void ShowLeaderboard(string id)
		{
		}
	}
}
