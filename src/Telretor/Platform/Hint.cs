using System;

namespace Telretor.Platform
{
	/// <summary>
	/// Short notices shown over the game (a title and lines of text), and a question answered yes or no.
	/// Each notice prints one line.
	/// </summary>
	public static class Hint
	{
		/// <summary>One line of a notice; write: typed out letter by letter rather than shown at once.</summary>
		public class Info
		{
			public string message;
			public bool write;
		}

		/// <summary>Shows the notice in parent with the style (0 plain, 1 busy), the title and its lines.</summary>
		public static void Show(Node parent, int style, string title, Info[] lines)
		{
			string text = lines != null && lines.Length > 0 ? ": " + string.Join(" / ", Array.ConvertAll(lines, line => line.message)) : string.Empty;
			Console.WriteLine("hint: " + title + text);
		}

		/// <summary>
		/// Asks the question of the index value in parent with the style, and reports the answer; nobody
		/// answers on this device, so it reports false.
		/// </summary>
		public static void Show(Node parent, int value, int style, Action<bool> onResult)
		{
			Console.WriteLine("hint: question " + value);

			if (onResult != null)
			{
				Dispatcher.Later(()=> onResult(false));
			}
		}
	}
}
