using System;
using StandIns.Services;

namespace Telretor.Platform
{
	/// <summary>Games services: sign-in, leaderboards and achievements.</summary>
	public static class Services
	{
		/// <summary>True when the player is signed in.</summary>
		public static bool State()
		{
			return GamesServices.IsSignedIn();
		}

		/// <summary>Signs the player in; reports success, or false and the error message.</summary>
		public static void Authenticate(Action<bool, string> onResult)
		{
			GamesServices.SignIn((success, error)=> {
				if (onResult != null)
				{
					onResult(success, success ? string.Empty : (error ?? string.Empty));
				}
			});
		}

		/// <summary>Shows the achievements (of the id, or all when null) to a signed-in player.</summary>
		public static void ShowAchievements(string id)
		{
			if (State())
			{
				GamesServices.ShowAchievements();
			}
		}

		/// <summary>Shows the leaderboard (of the id, or all when null) to a signed-in player.</summary>
		public static void ShowLeaderboards(string id)
		{
			if (State())
			{
				GamesServices.ShowLeaderboard(id);
			}
		}
	}
}
