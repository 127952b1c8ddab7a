/*
 * Checks the capture offer on the retry screen after an offline loss: sharing pays 150 and comes
 * back there, and closing comes back with nothing. LoseOffline forces a loss with no network,
 * restores the network whatever happens, and returns a Play sitting in FINISH. Each test then
 * drives clicks and waits and reads state through Show, the controller's state field and stored
 * values.
 */
using System;
using Telretor.Application;
using Xunit;

namespace Game.Tests
{
	public class CaptureTests
	{
		const string Capture = "click Controller/screens/finish/capture";

		/// <summary>Loses the first round with no network (seed 2, no drags: lost at about 4 s) and waits on the retry
		/// screen.</summary>
		static Play LoseOffline(string data = null)
		{
			var p = new Play(2, data);
			// The finally restores the network even if a line throws, so a failure here cannot
			// leave later tests offline.
			try { p.Run("offline", "wait 5"); }
			finally { p.Run("online"); }
			Assert.Equal(Controller.e.FINISH, p.controller.ik);
			return p;
		}

		[Fact]
		public void SharingFromTheRetryScreenCredits150AndComesBackToIt()
		{
			string data = Play.NewData();
			var p = LoseOffline(data);
			Assert.Contains("text missions/texts/description: PLAY 2 GAMES", p.Show());

			// The retry screen hides and its countdown stops while the capture is up.
			p.Run(Capture, "wait 5");
			string shown = p.Show();
			Assert.Equal(Controller.e.CAPTURE, p.controller.ik);
			Assert.Contains("screen capture", shown);
			Assert.DoesNotContain("screen finish", shown);

			p.Run("click Controller/screens/capture/buttons/action", "wait 1");
			shown = p.Show();
			Assert.Contains("amountText: 150", shown);
			Assert.Contains("screen finish", shown);
			Assert.DoesNotContain("screen capture", shown);
			Assert.Equal(Controller.e.FINISH, p.controller.ik);
			Assert.Equal(150, p.controller.GetCurrency());
			Assert.Equal(1, Storage.GetInt("missions.1.values.plays"));

			p.Run("wait 5");
			Assert.Equal(Controller.e.GAME, p.controller.ik);
			// A second start on the same data file reads the 150 back, so the credit was stored
			// and not only held in memory.
			var again = new Play(1, data);
			again.Run("wait 0.1");
			Assert.Equal(150, again.controller.GetCurrency());
		}

		[Fact]
		public void ClosingTheCaptureGoesBackToTheRetryScreenWithoutCredit()
		{
			var p = LoseOffline();
			p.Run(Capture, "wait 1.5", "click Controller/screens/capture/buttons/close", "wait 0.5");
			Assert.Equal(Controller.e.FINISH, p.controller.ik);
			string shown = p.Show();
			Assert.Contains("screen finish", shown);
			Assert.DoesNotContain("screen capture", shown);
			Assert.Equal(0, p.controller.GetCurrency());
		}
	}
}
