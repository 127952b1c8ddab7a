using Telretor.Application;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The lucky wheel: entered from the main menu, a free spin once an hour, a countdown in between.</summary>
	public class WheelTests
	{
		const string Button = "Controller/screens/game/node/wheel";
		const string Free = "button Controller/screens/wheel/buttons/action1";
		const string Ad = "button Controller/screens/wheel/buttons/action2";

		[Fact]
		public void AFreeSpinCreditsItsSlotAndTheNextVisitCountsDown()
		{
			string data = Play.NewData();
			Play p = new Play(1, data);
			p.Run("wait 0.5", "click " + Button, "wait 1");
			Assert.Equal(Controller.e.WHEEL, p.controller.ik);
			Assert.Contains(Free, p.Show());

			p.Run("click Controller/screens/wheel/buttons/action1", "wait 5.6");
			// The wheel stops 45° a slot back from where it started (ten turns and up to 10° besides).
			float stop = p.controller.ih.wheel.wheel.adb.transform.localEulerAngles.z;
			int won = p.controller.ib.ku.ll;
			Assert.Equal(Mathf.RoundToInt((360f - stop) / 45f) % 8, won);
			Assert.Contains("popup promotion\n  text amountText: " + won, p.Show().Replace("\r", ""));
			Assert.InRange(Storage.GetInt("wheel.time") - Times.Now(), 3590, 3600);

			p.Run("wait 4", "click Controller/screens/wheel/buttons/close", "wait 0.5", "click " + Button, "wait 1");
			string again = p.Show();
			Assert.Contains(Ad, again);
			Assert.DoesNotContain(Free, again);
			Assert.Matches("image/text: (01:00:00|00:59:5)", again);

			PlayerPrefs.FilePath = data;
			Assert.Equal(won, PlayerPrefs.GetInt("values.currency"));
		}

		[Fact]
		public void TheSpinIsFreeOnlyOnceTheCooldownHasPassed()
		{
			string data = Play.NewData();
			PlayerPrefs.FilePath = data;
			PlayerPrefs.SetInt("wheel.time", Times.Now() + 30);
			Play p = new Play(1, data);
			var button = p.controller.ih.game.bei.transform.Find("wheel").GetComponent<Telretor.Application.Misc.Buttons.Wheel>();
			p.Run("wait 0.5");
			Assert.False(button.displayNode.IsShown);
			Assert.True(button.secondaryNode.IsShown);

			p.Run("click " + Button, "wait 1");
			string cooling = p.Show();
			Assert.Contains(Ad, cooling);
			Assert.DoesNotContain(Free, cooling);
			Assert.Contains("image/text: 00:00:", cooling);

			// The stored time passes while the wheel is open: the counter turns the wheel back to the free spin.
			Storage.SetInt("wheel.time", Times.Now());
			p.Run("wait 1.5");
			string free = p.Show();
			Assert.Contains(Free, free);
			Assert.DoesNotContain(Ad, free);
			Assert.True(button.displayNode.IsShown);
			Assert.False(button.secondaryNode.IsShown);
		}
	}
}
