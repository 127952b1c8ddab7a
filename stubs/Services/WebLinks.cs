// Stand-in for opening web links (the publisher's social pages) in the browser or app: prints one line saying
// what was asked.
using System;

namespace StandIns.Services
{
	public static class WebLinks
	{
		public static void Open(string link)
		{
			Console.WriteLine("web link: " + link);
		}
	}
}
