using System;
using System.IO;

namespace Telretor.Platform
{
	/// <summary>
	/// Asset bundles, served from the Bundles folder beside the game's Resources: Grab reads where they are
	/// (the bill), Download reads one file and reports its progress and completion.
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

		static string Folder
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Resources", "Bundles"); }
		}

		/// <summary>
		/// Reads the bill from url (the game's own bundle folder when null); uncached: fetch it again rather
		/// than use the one read before. Reports it, or calls onFail when there is no bundle folder.
		/// </summary>
		public static void Grab(string url, bool uncached, Action<Bill> onReady, Action onFail)
		{
			string folder = url ?? Folder;

			if (!Directory.Exists(folder))
			{
				if (onFail != null)
				{
					onFail();
				}
				return;
			}

			var bill = new Bill();
			bill.downloadURL = folder;
			bill.uncachedHash = Directory.GetLastWriteTimeUtc(folder).Ticks.ToString("x");

			if (onReady != null)
			{
				onReady(bill);
			}
		}

		/// <summary>
		/// Reads the file from url and reports progress (0 to 1), the file's uri and its bytes: onProgress as
		/// it goes, onComplete at the end (progress 0 and no bytes when the file is missing).
		/// </summary>
		public static void Download(Const.File file, string url, string hash, Action<float, string, byte[]> onProgress, Action<float, string, byte[]> onComplete)
		{
			string path = Path.Combine(url, file.ToString().ToLowerInvariant());
			byte[] bytes = System.IO.File.Exists(path) ? System.IO.File.ReadAllBytes(path) : null;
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
