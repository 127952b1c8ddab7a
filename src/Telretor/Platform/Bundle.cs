using System;
using StandIns.Services;

namespace Telretor.Platform
{
	/// <summary>
	/// Downloads from the song server (its stand-in serves this machine's folder): Grab reads where a file is
	/// (the bill), Download fetches it and reports its progress and completion.
	/// </summary>
	public static class Bundle
	{
		/// <summary>Where a bundle is downloaded from and the hash it is cached under.</summary>
		public class Bill
		{
			public string downloadURL;
			public string uncachedHash;
		}

		/// <summary>True when the server holds newer bundles than those downloaded.</summary>
		public static bool IsUpdateAvailable
		{
			get { return false; }
		}

		/// <summary>
		/// Reads the bill for url; uncached: fetch it again rather than use the one read before. Reports it,
		/// or calls onFail when the server does not hold url.
		/// </summary>
		public static void Grab(string url, bool uncached, Action<Bill> onReady, Action onFail)
		{
			string path = SongServer.Find(url);

			if (path == null)
			{
				if (onFail != null)
				{
					onFail();
				}
				return;
			}

			var bill = new Bill();
			bill.downloadURL = url;
			bill.uncachedHash = System.IO.File.GetLastWriteTimeUtc(path).Ticks.ToString("x");

			if (onReady != null)
			{
				onReady(bill);
			}
		}

		/// <summary>
		/// Fetches url and reports progress (0 to 1), the downloaded file's path and its bytes: onProgress as
		/// it goes, onComplete at the end (progress 0, no path and no bytes when the server does not hold it).
		/// </summary>
		public static void Download(Const.File file, string url, string hash, Action<float, string, byte[]> onProgress, Action<float, string, byte[]> onComplete)
		{
			string path = SongServer.Find(url);
			byte[] bytes = path != null ? System.IO.File.ReadAllBytes(path) : null;
			float progress = bytes != null ? 1f : 0f;

			if (onProgress != null)
			{
				onProgress(progress, path, bytes);
			}

			if (onComplete != null)
			{
				onComplete(progress, path, bytes);
			}
		}
	}
}
