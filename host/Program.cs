using System;
using System.IO;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The start: `Host [--data DIR] [--seed N] [FILE]` builds the scene, then runs commands from FILE or standard input.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string file = null;
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
				case "--data":
					Directory.CreateDirectory(args[++i]);
					PlayerPrefs.FilePath = Path.Combine(args[i], "playerprefs.json");
					break;
				case "--seed":
					UnityEngine.Random.InitState(int.Parse(args[++i]));
					break;
				default:
					file = args[i];
					break;
				}
			}

			Commands commands = new Commands(Scene.Build(), Console.Out);
			using (TextReader input = file == null ? Console.In : new StreamReader(file))
			{
				commands.Run(input);
			}
			return 0;
		}
	}
}
