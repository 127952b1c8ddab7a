using StandIns.Services;

namespace Telretor.Platform
{
	/// <summary>Links out of the game: the game's and the publisher's social pages, store pages and the review page.</summary>
	public static class Media
	{
		public static void OpenFacebook()
		{
			WebLinks.Open("facebook");
		}

		public static void OpenTwitter()
		{
			WebLinks.Open("twitter");
		}

		public static void OpenInstagram()
		{
			WebLinks.Open("instagram");
		}

		public static void OpenPublisherFacebook()
		{
			WebLinks.Open("publisher facebook");
		}

		public static void OpenPublisherTwitter()
		{
			WebLinks.Open("publisher twitter");
		}

		public static void OpenPublisherInstagram()
		{
			WebLinks.Open("publisher instagram");
		}

		public static void OpenPublisherYoutube()
		{
			WebLinks.Open("publisher youtube");
		}

		/// <summary>Opens the store review page of this game.</summary>
		public static void OpenReview()
		{
			StoreReview.Open(UnityEngine.Application.identifier);
		}

		/// <summary>Opens the store page of another application.</summary>
		public static void OpenApplication(string id, string bundle)
		{
			StoreReview.Open(string.IsNullOrEmpty(id) ? bundle : id);
		}
	}
}
