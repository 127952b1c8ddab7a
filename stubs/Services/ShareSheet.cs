// Stand-in for the system share sheet: prints one line saying what was asked and reports it as shared.
using System;

namespace StandIns.Services
{
	public static class ShareSheet
	{
		public static void Share(string content, Action<bool> onResult)
		{
			Console.WriteLine("share sheet: " + content);
			onResult(true);
		}
	}
}
