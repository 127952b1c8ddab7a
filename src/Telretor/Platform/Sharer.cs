using System;
using StandIns.Services;
using EShare = Telretor.Controllers.Controller.EShare;

namespace Telretor.Platform
{
	/// <summary>Sharing through the system share sheet.</summary>
	public static class Sharer
	{
		/// <summary>
		/// Shares the text (the game's capture when null), with the store link when link is true, and
		/// reports SHARED, or FAILED when the share sheet refuses.
		/// </summary>
		public static void Share(string text, bool link, Action<EShare> onResult)
		{
			string content = string.IsNullOrEmpty(text) ? "capture" : text;

			if (link)
			{
				content += " " + UnityEngine.Application.identifier;
			}

			ShareSheet.Share(content, (shared)=> {
				if (onResult != null)
				{
					onResult(shared ? EShare.SHARED : EShare.FAILED);
				}
			});
		}
	}
}
