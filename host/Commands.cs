using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Telretor.Application;
using Button = Telretor.Entities.Button;
using Text = Telretor.Entities.Text;

namespace Host
{
	/// <summary>
	/// Drives the running scene: the player loop in fixed frames of 1/60 s of game time, and the commands that stand
	/// for the player's touches and the device (wait, drag, click, pause, resume, offline, online, show, quit).
	/// </summary>
	public class Commands
	{
		public const float Frame = 1f / 60f;

		readonly Controller controller;
		readonly TextWriter output;

		public Commands(Controller controller, TextWriter output)
		{
			this.controller = controller;
			this.output = output;
		}

		/// <summary>Runs every line of input; stops at `quit` or at the end.</summary>
		public void Run(TextReader input)
		{
			string line;
			while ((line = input.ReadLine()) != null && Execute(line))
			{
			}
		}

		/// <summary>Runs one command line; false for `quit`.</summary>
		public bool Execute(string line)
		{
			string[] words = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
			{
				return true;
			}
			string argument = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0])
			{
			case "wait":
				Wait(float.Parse(argument, CultureInfo.InvariantCulture));
				break;
			case "drag":
				Drag(float.Parse(argument, CultureInfo.InvariantCulture));
				break;
			case "click":
				Click(argument);
				break;
			case "pause":
				PlayerLoop.SendApplicationFocus(false);
				PlayerLoop.SendApplicationPause(true);
				break;
			case "resume":
				PlayerLoop.SendApplicationPause(false);
				PlayerLoop.SendApplicationFocus(true);
				break;
			case "offline":
				UnityEngine.Application.internetReachability = NetworkReachability.NotReachable;
				break;
			case "online":
				UnityEngine.Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
				break;
			case "show":
				Show();
				break;
			case "quit":
				return false;
			default:
				output.WriteLine("unknown command: " + line.Trim());
				break;
			}
			return true;
		}

		/// <summary>Runs the player loop for the given seconds of game time, in whole frames.</summary>
		public void Wait(float seconds)
		{
			for (int frames = Mathf.RoundToInt(seconds * 60f); frames > 0; frames--)
			{
				PlayerLoop.Step(Frame);
			}
		}

		/// <summary>A horizontal drag from the middle of the screen: press, move DX pixels (20 per frame), release.</summary>
		public void Drag(float dx)
		{
			Vector3 position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
			Input.SetMouse(position, true);
			PlayerLoop.Step(Frame);
			int steps = Mathf.Max(1, Mathf.CeilToInt(Mathf.Abs(dx) / 20f));
			for (int i = 0; i < steps; i++)
			{
				position.x += dx / steps;
				Input.SetMouse(position, true);
				PlayerLoop.Step(Frame);
			}
			Input.SetMouse(position, false);
			PlayerLoop.Step(Frame);
		}

		/// <summary>A tap on the button at the scene path (as `show` prints it); the tap lasts one frame.</summary>
		public void Click(string path)
		{
			Button button = Find(path);
			if (button == null)
			{
				output.WriteLine("no button at " + path);
				return;
			}
			button.Click();
			PlayerLoop.Step(Frame);
		}

		/// <summary>The button component at a scene path, shown or not; null when there is none.</summary>
		public Button Find(string path)
		{
			string[] parts = path.Trim('/').Split('/', 2);
			if (parts[0] != controller.name)
			{
				return null;
			}
			Transform t = parts.Length > 1 ? controller.transform.Find(parts[1]) : controller.transform;
			return t == null ? null : t.GetComponent<Button>();
		}

		/// <summary>Prints the visible screens and popups, the texts they show (not empty) and the buttons that take a tap.</summary>
		public void Show()
		{
			foreach (Node node in controller.GetComponentsInChildren<Node>())
			{
				if ((node is Telretor.Screens.Screen || node is Telretor.Popups.Popup) && node.IsShown)
				{
					output.WriteLine((node is Telretor.Screens.Screen ? "screen " : "popup ") + node.name);
					foreach (Node part in node.GetComponentsInChildren<Node>())
					{
						if (part is Text text && Visible(part, node) && text.text.Length > 0)
						{
							output.WriteLine("  text " + Path(part.transform, node.transform) + ": " + text.text);
						}
						else if (part is Button button && Visible(part, node) && button.IsInteractable)
						{
							output.WriteLine("  button " + Path(part.transform, null));
						}
					}
				}
			}
		}

		/// <summary>Shown itself and every Node between it and the screen shown as well.</summary>
		static bool Visible(Node part, Node screen)
		{
			for (Transform t = part.transform; t != screen.transform; t = t.parent)
			{
				Node node = t.GetComponent<Node>();
				if (node != null && !node.IsShown)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>The scene path of t, or its path below `under`.</summary>
		public static string Path(Transform t, Transform under)
		{
			string path = t.name;
			for (Transform p = t.parent; p != null && p != under; p = p.parent)
			{
				path = p.name + "/" + path;
			}
			return path;
		}
	}
}
