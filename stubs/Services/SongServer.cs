// Stand-in for the song server (https://cdn.example/Songs/...): no request leaves this machine. An address under
// Address is served from Folder, the setting that points the server at this machine's folder (by default the
// output's Resources/Songs, copied from src/Resources/Songs).
using System;
using System.IO;

namespace StandIns.Services
{
	public static class SongServer
	{
		const string Address = "https://cdn.example/Songs/";
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources", "Songs");

		/// <summary>The local file that serves url, or null when the server does not hold it.</summary>
		public static string Find(string url)
		{
			if (url == null || !url.StartsWith(Address))
			{
				return null;
			}
			string path = Path.Combine(Folder, url.Substring(Address.Length));
			return File.Exists(path) ? path : null;
		}
	}
}
