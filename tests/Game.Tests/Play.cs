using System;
using System.IO;
using Telretor.Application;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Starts the game as the host does, on fresh stored data, and drives it with the host's commands.</summary>
	public sealed class Play
	{
		public readonly Controller controller;
		public readonly Host.Commands commands;
		public readonly StringWriter output = new StringWriter();

		public Play(int seed = 1, string data = null)
		{
			PlayerPrefs.FilePath = data ?? NewData();
			UnityEngine.Random.InitState(seed);
			controller = Host.Scene.Build();
			commands = new Host.Commands(controller, output);
		}

		/// <summary>A fresh, empty PlayerPrefs file.</summary>
		public static string NewData()
		{
			return Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".json");
		}

		public void Run(params string[] lines)
		{
			foreach (string line in lines) commands.Execute(line);
		}

		/// <summary>What the stand-ins print while the lines run.</summary>
		public string Printed(params string[] lines)
		{
			TextWriter console = Console.Out;
			var printed = new StringWriter();
			Console.SetOut(printed);
			try { Run(lines); }
			finally { Console.SetOut(console); }
			return printed.ToString();
		}

		/// <summary>What `show` prints now.</summary>
		public string Show()
		{
			output.GetStringBuilder().Clear();
			commands.Show();
			return output.ToString();
		}
	}
}
