/*
 * Drives the settings screen through the Play harness with click and wait commands addressed by
 * scene path, then reads the text from Show or Printed. OpenSettings starts a game, opens settings
 * and checks the screen state first. Persistence is checked by opening a second Play on the same
 * data file from Play.NewData, and the PlayerPrefs helper writes values into that file between
 * runs. Billing is static state, so the restore test clears it in a finally block.
 */
using System;
using System.IO;
using StandIns.Services;
using Telretor.Application;
using Telretor.Platform;
using Xunit;
using Sound = Telretor.Audio.Sound;
using Music = Telretor.Audio.Music;

namespace Game.Tests
{
	public class SettingsTests
	{
		/// <summary>
		/// Scene path prefix of the settings buttons; tests append a button name such as sound or
		/// close.
		/// </summary>
		const string More = "Controller/screens/more/buttons/";

		/// <summary>
		/// Passing the same data string to two calls reopens a game on the same stored data, which
		/// is how the switch test checks that choices persist.
		/// </summary>
		static Play OpenSettings(string data = null)
		{
			var p = new Play(1, data);
			p.Run("wait 1", "click Controller/screens/game/node/settings", "wait 1");
			// Fails early if the click did not reach the MORE state, so later failures point at
			// the settings buttons and not at the navigation.
			Assert.Equal(Controller.e.MORE, p.controller.ik);
			return p;
		}

		[Fact]
		public void SwitchesTurnSoundMusicAndVibrationOffAndAreKept()
		{
			string data = Play.NewData();
			var p = OpenSettings(data);
			// One click each sets sound, music and vibration to the OFF state the asserts expect;
			// the short wait lets the clicks take effect before the static states are read.
			p.Run("click " + More + "sound", "click " + More + "music", "click " + More + "vibration", "wait 0.5");
			Assert.Equal(Sound.__n0c8365de06ea0623a402b4ef.OFF, Sound.__ne168ea6028c828bb161e532e);
			Assert.Equal(Music.__n5ab1085b4aff56b020824608.OFF, Music.__ne168ea6028c828bb161e532e);
			Assert.Equal(Vibration.__n420f98d86911c5b8db21220c.OFF, Vibration.__ne168ea6028c828bb161e532e);

			p.Run("click " + More + "close", "wait 1");
			Assert.Equal(Controller.e.GAME, p.controller.ik);
			Assert.DoesNotContain("screen more", p.Show());

			// A fresh game on the same data must show every switch with its off text and without
			// its on text, so the states were stored and not only held in the static fields.
			string shown = OpenSettings(data).Show();
			foreach (string name in new[] { "sound", "music", "vibration" })
			{
				Assert.Contains("buttons/" + name + "/disableText: off", shown);
				Assert.DoesNotContain("buttons/" + name + "/enableText", shown);
			}
		}

		[Fact]
		public void RemoveAdsUnpaidKeepsAdsAndShakesTheButton()
		{
			var p = OpenSettings();
			var ad = p.controller.ih.more.buttons.ad.transform;
			// The button's resting x: the shake shows as a different x just after the click and
			// the same x, to three decimal places, once it settles.
			float x = ad.localPosition.x;
			p.Run("click " + More + "ad", "wait 0.05");
			Assert.NotEqual(x, ad.localPosition.x);
			p.Run("wait 1");
			Assert.Equal(x, ad.localPosition.x, 3);
			Assert.Equal(Ad.__n6979c6480466e908796bb26e.ON, Ad.__ne168ea6028c828bb161e532e);
			string shown = p.Show();
			Assert.Contains("button " + More + "ad", shown);
			Assert.DoesNotContain("popup process", shown);
		}

		[Fact]
		public void RestoredNoadsDisablesAdsAndGreysTheButton()
		{
			var p = OpenSettings();
			// The purchase is staged before the restore click and cleared in finally, even if Run
			// throws, so no later test sees noads as owned.
			Billing.SetPurchased("noads");
			try { p.Run("click " + More + "restore", "wait 0.2"); }
			finally { Billing.Clear(); }
			Assert.Equal(Ad.__n6979c6480466e908796bb26e.OFF, Ad.__ne168ea6028c828bb161e532e);
			Assert.DoesNotContain("button " + More + "ad", p.Show());
			// A long wait checks that the process popup does not linger after the restore.
			p.Run("wait 15");
			Assert.DoesNotContain("popup process", p.Show());
		}

		[Fact]
		public void ServicesSignInRefusedShowsTheMessageAndRateShowsFromTheFifthGame()
		{
			string data = Play.NewData();
			var p = OpenSettings(data);
			Assert.DoesNotContain(More + "rate", p.Show());
			p.Run("click " + More + "services", "wait 0.15");
			Assert.Contains("text texts/process: " + GamesServices.SignInError, p.Show());

			// Stores a games count of 4 in the same data file; the game reopened on it must offer
			// the rate button, which prints the store page of the running application's
			// identifier.
			PlayerPrefs(data, "values.games", 4);
			p = OpenSettings(data);
			Assert.Contains("button " + More + "rate", p.Show());
			Assert.Contains("store page: " + UnityEngine.Application.identifier, p.Printed("click " + More + "rate"));
		}

		[Fact]
		public void CrossPromotionOpensTheApplicationShown()
		{
			var p = OpenSettings();
			string name = p.controller.ih.more.GetComponentInChildren<Telretor.Application.Misc.DisplayApplication>().nameText.text;
			string printed = p.Printed("click Controller/screens/more/application");
			// The expected id comes from the structure.applications JSON next to the test
			// binaries: the entry whose name matches the shown name gives the store page, Trim
			// drops surrounding whitespace from the printed line, and no match fails the test.
			var applications = System.Text.Json.JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "structure.applications")));
			foreach (var application in applications.RootElement.GetProperty("applications").EnumerateArray())
			{
				if (application.GetProperty("name").GetString() == name)
				{
					Assert.Equal("store page: " + application.GetProperty("id").GetString(), printed.Trim());
					return;
				}
			}
			Assert.Fail("no application named " + name);
		}

		[Fact]
		public void GameScreenMoreSwapsTheSetsAndSoundTurnsSoundAndMusic()
		{
			var p = new Play(1);
			const string Game = "Controller/screens/game/buttons/";
			p.Run("wait 1");
			var noads = p.controller.ih.game.beg.noads.transform;
			float x = noads.localPosition.x;
			p.Run("click " + Game + "noads", "wait 0.05");
			Assert.NotEqual(x, noads.localPosition.x);
			// The more button swaps the button sets: sound replaces noads, one sound click turns
			// both sound and music off, and a second more click brings noads back.
			p.Run("wait 1", "click " + Game + "more");
			string shown = p.Show();
			Assert.Contains("button " + Game + "sound", shown);
			Assert.DoesNotContain("button " + Game + "noads", shown);
			p.Run("click " + Game + "sound");
			Assert.Equal(Sound.__n0c8365de06ea0623a402b4ef.OFF, Sound.__ne168ea6028c828bb161e532e);
			Assert.Equal(Music.__n5ab1085b4aff56b020824608.OFF, Music.__ne168ea6028c828bb161e532e);
			p.Run("click " + Game + "more");
			Assert.Contains("button " + Game + "noads", p.Show());
		}

		/// <summary>
		/// Points the global PlayerPrefs at the data file, then sets and saves the value so the
		/// next Play opened on that file reads it; FilePath is left pointing at data.
		/// </summary>
		static void PlayerPrefs(string data, string key, int value)
		{
			UnityEngine.PlayerPrefs.FilePath = data;
			UnityEngine.PlayerPrefs.SetInt(key, value);
			UnityEngine.PlayerPrefs.Save();
		}
	}
}
