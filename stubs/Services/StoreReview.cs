// Stand-in for the app store's review page (and an app's store page): prints one line saying what was asked.
using System;

namespace StandIns.Services
{
	public static class StoreReview
	{
		public static void Open(string application)
		{
			Console.WriteLine("store page: " + application);
		}
	}
}
