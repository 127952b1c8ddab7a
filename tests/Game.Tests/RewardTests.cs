/*
 * Checks the main menu's rewards on prepared stored data: the daily reward with its 24- and
 * 48-hour rules, the timed free gift and its chain of waits, and the social links that pay once.
 * Start writes the given ints to a fresh file before building the game, so the game reads them
 * when it starts. Tests move time by writing past timestamps into Storage instead of waiting, then
 * tap through the menu and check currency both in the controller and in storage.
 */
using Telretor.Application;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The daily reward, the free gift and the social rewards, all on the main menu.</summary>
	public class RewardTests
	{
		const string Menu = "Controller/screens/game/node/";

		/// <summary>Starts the game on stored data that holds the given ints.</summary>
		static Play Start(params (string key, int value)[] stored)
		{
			PlayerPrefs.FilePath = Play.NewData();
			foreach ((string key, int value) in stored) PlayerPrefs.SetInt(key, value);
			return new Play(1, PlayerPrefs.FilePath);
		}

		[Fact]
		public void TheCurrentDayGrantsItsRewardThenCloseAppears()
		{
			Play p = Start();
			p.Run("wait 0.5", "click " + Menu + "promotion", "wait 1.5");
			string days = p.Show();
			Assert.Contains("button Controller/screens/promotion/day1", days);
			Assert.DoesNotContain("button Controller/screens/promotion/day2", days);
			Assert.DoesNotContain("promotion/buttons/close", days);
			// A second may pass before the counter is read, so the pattern also accepts any time
			// from 23:59:50 to 23:59:59.
			Assert.Matches("counter/text: (24:00:00|23:59:5)", days);

			p.Run("click Controller/screens/promotion/day1", "wait 1");
			Assert.Contains("amountText: 50", p.Show());
			Assert.Equal(50, p.controller.ib.ku.ll);
			Assert.Equal(50, Storage.GetInt("values.currency"));
			Assert.Equal(1, Storage.GetInt("promotion.index"));

			p.Run("wait 3.5");
			string taken = p.Show();
			Assert.DoesNotContain("button Controller/screens/promotion/day1", taken);
			p.Run("click Controller/screens/promotion/buttons/close", "wait 1.5");
			Assert.Equal(Controller.e.FINISH, p.controller.ik);

			// The same day a second tap opens nothing; 25 hours later day 2 pays 100.
			p.Run("click " + Menu + "promotion", "wait 1.5");
			Assert.Equal(Controller.e.FINISH, p.controller.ik);
			// Backdating the stored day by 25 hours makes the next day due without waiting.
			Storage.SetInt("promotion.time", Times.Now() - 25 * 3600);
			p.Run("click " + Menu + "promotion", "wait 1.5", "click Controller/screens/promotion/day2", "wait 1");
			Assert.Equal(150, Storage.GetInt("values.currency"));
			Assert.Equal(2, Storage.GetInt("promotion.index"));
		}

		[Fact]
		public void TheDayAdvancesAfter24HoursRestartsAfter48AndWrapsAfterDay7()
		{
			Play p = Start();
			Telretor.Application.Screens.Promotion promotion = p.controller.ih.promotion;
			// hours since the stored day, stored day → day shown, day stored
			foreach ((int hours, int stored, int day, int next) in new[] { (25, 3, 4, 4), (23, 3, 4, 3), (49, 5, 1, 1), (25, 7, 1, 1) })
			{
				int time = Times.Now() - hours * 3600;
				Storage.SetInt("promotion.time", time);
				Storage.SetInt("promotion.index", stored);
				promotion.OnShow();
				Assert.Equal(day, promotion.GetIndex());
				Assert.Equal(next, Storage.GetInt("promotion.index"));
				Assert.Equal(hours >= 24, Storage.GetInt("promotion.time") != time);
			}
		}

		[Fact]
		public void ADueGiftGrants50AndItsAdAnother50ThenTheNextWaitStarts()
		{
			// The gift was stamped 400 s ago with a 300 s wait, so it is already due on the first
			// tap.
			Play p = Start(("present.time.current", Times.Now() - 400), ("present.time.elapsed", 300), ("present.index", 1));
			p.Run("wait 0.5", "click " + Menu + "present", "wait 0.6");
			string first = p.Show();
			Assert.Contains("popup present", first);
			Assert.Contains("texts/currency: 50", first);
			// The next wait, for index 1, is 15 minutes, shown as 15:00 or a few seconds less.
			Assert.Matches("node/present/timerLabel: (15:00|14:5)", first);
			Assert.Equal(50, p.controller.ib.ku.ll);

			p.Run("click Controller/popups/currency/present/buttons/action", "wait 1");
			Assert.Equal(100, p.controller.ib.ku.ll);
			Assert.Equal(100, Storage.GetInt("values.currency"));
			p.Run("wait 2");
			Assert.DoesNotContain("popup present", p.Show());
			Assert.Equal(2, Storage.GetInt("present.index"));
			Assert.Equal(15 * 60, Storage.GetInt("present.time.elapsed"));
		}

		[Fact]
		public void TheGiftWaitsFollowTheChain()
		{
			Play p = Start();
			// A first start begins the chain with 5 minutes.
			p.Run("wait 0.5");
			Assert.Equal(1, Storage.GetInt("present.index"));
			Assert.Equal(5 * 60, Storage.GetInt("present.time.elapsed"));
			int[] minutes = { 5, 15, 30, 60, 15, 45, 60 };
			for (int index = 0; index < 7; index++)
			{
				Storage.SetInt("present.index", index);
				// 7201 s back is past the longest wait in the chain (60 minutes), so every tap
				// finds the gift due. The wait stored after each tap is minutes[index] for the
				// index stored before it, and index 6 wraps to 1.
				Storage.SetInt("present.time.current", Times.Now() - 7201);
				p.Run("wait 0.05", "click " + Menu + "present");
				Assert.Equal(index == 6 ? 1 : index + 1, Storage.GetInt("present.index"));
				Assert.Equal(minutes[index] * 60, Storage.GetInt("present.time.elapsed"));
			}
		}

		[Fact]
		public void ASocialButtonOpensItsPageEveryTapAndRewardsOnceAcrossRuns()
		{
			Play p = Start();
			Assert.Contains("web link: facebook", p.Printed("wait 0.5", "click " + Menu + "facebook", "wait 0.7"));
			Assert.Contains("amountText: 50", p.Show());
			Assert.Contains("web link: instagram", p.Printed("click " + Menu + "instagram", "wait 1.2"));
			Assert.Equal(100, Storage.GetInt("values.currency"));

			// The next run on the same data shows no hint, so the taps open the pages and pay nothing.
			p = new Play(1, PlayerPrefs.FilePath);
			string printed = p.Printed("wait 0.5", "click " + Menu + "facebook", "click " + Menu + "instagram", "click " + Menu + "twitter", "wait 1.2");
			Assert.Contains("web link: facebook", printed);
			Assert.Contains("web link: twitter", printed);
			// 150 is the 100 from the first run plus 50 for twitter, the one network not yet
			// rewarded.
			Assert.Equal(150, p.controller.ib.ku.ll);
			Assert.Equal(150, Storage.GetInt("values.currency"));
			Assert.True(Storage.GetBool("social.twitter"));
		}
	}
}
