using System;
using Telretor.Application;
using Xunit;

namespace Game.Tests
{
	public class CaptureTests
	{
		/// <summary>Plays until the revive screen (the screen after a run) is up.</summary>
		static void PlayToRevive(Play p)
		{
			p.Run("wait 2");
			for (int i = 0; i < 400 && p.controller.ik != Controller.e.REVIVE; i++)
			{
				p.Run(i % 6 == 0 ? "drag 135" : "wait 0.25");
			}
			Assert.Equal(Controller.e.REVIVE, p.controller.ik);
		}

		[Fact]
		public void SharingTheCaptureCredits150AndGoesToFinish()
		{
			string data = Play.NewData();
			var p = new Play(1, data);
			PlayToRevive(p);
			p.Run("click Controller/screens/revive/capture", "wait 0.2");
			Assert.Equal(Controller.e.CAPTURE, p.controller.ik);
			Assert.Contains("screen capture", p.Show());
			int before = p.controller.GetCurrency();

			p.Run("click Controller/screens/capture/buttons/action", "wait 1");
			string shown = p.Show();
			Assert.Contains("amountText: 150", shown);
			Assert.DoesNotContain("screen capture", shown);
			Assert.DoesNotContain("popup process", shown);
			Assert.Equal(Controller.e.FINISH, p.controller.ik);
			Assert.Equal(before + 150, p.controller.GetCurrency());
			var again = new Play(1, data);
			again.Run("wait 0.1");
			Assert.Equal(before + 150, again.controller.GetCurrency());
		}

		[Fact]
		public void ClosingTheCaptureGoesToTheRetryScreenWithoutCredit()
		{
			var p = new Play(1);
			PlayToRevive(p);
			p.Run("click Controller/screens/revive/capture", "wait 1.5");
			int before = p.controller.GetCurrency();
			p.Run("click Controller/screens/capture/buttons/close", "wait 0.5");
			Assert.Equal(Controller.e.FINISH, p.controller.ik);
			string shown = p.Show();
			Assert.Contains("screen finish", shown);
			Assert.DoesNotContain("screen capture", shown);
			Assert.Equal(before, p.controller.GetCurrency());
		}
	}
}
