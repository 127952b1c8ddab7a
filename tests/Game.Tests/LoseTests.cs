/*
 * Drives rounds to a loss and checks what follows: online, a revive offer whose close appears
 * after a delay; offline, the retry screen; and the pause popup, which freezes the ball, the tower
 * and the song. Lose and PlayToLoss reach the loss by real play on seed 1, dragging the tower and
 * waiting until the controller leaves GAME. Tests read the score before acting because a restart
 * sets it back to zero.
 */
using Telretor.Application;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Losing, the revive offer, the retry screen, pause and restart (issue 7).</summary>
	public class LoseTests
	{
		/// <summary>
		/// These are paths under the revive and finish screens. Substring(6) below drops the
		/// leading "click " so they match the button lines that Show prints.
		/// </summary>
		const string Action = "click Controller/screens/revive/buttons/action";
		const string Close = "click Controller/screens/revive/buttons/close";
		const string Retry = "click Controller/screens/finish/buttons/close";

		/// <summary>Starts the game, runs the first lines and plays until the loss.</summary>
		static Play Lose(params string[] first)
		{
			var p = new Play(1);
			p.Run(first);
			p.Run("wait 2");
			PlayToLoss(p);
			return p;
		}

		/// <summary>Plays as a player would, turning the tower 45° at a time, until the ball meets a red segment;
		/// returns half a second after the loss.</summary>
		static void PlayToLoss(Play p)
		{
			// Allows at most 40 drags, each followed by up to 15 waits of 0.1 s, which is about 60
			// s of play. A round that never loses therefore fails the assertion below instead of
			// looping forever.
			for (int i = 0; i < 40 && p.controller.ik == Controller.e.GAME; i++)
			{
				p.Run("drag 135");
				for (int j = 0; j < 15 && p.controller.ik == Controller.e.GAME; j++)
				{
					p.Run("wait 0.1");
				}
			}
			Assert.Equal(Controller.e.LOSE, p.controller.ik);
			p.Run("wait 0.5");
		}

		[Fact]
		public void LosingHidesTheGameAndOffersRevive()
		{
			var p = Lose();
			var c = p.controller;
			int score = c.ib.ku.lh.lc;
			string show = p.Show();
			Assert.Equal(Controller.e.REVIVE, c.ik);
			Assert.DoesNotContain("screen game", show);
			Assert.Contains("screen revive", show);
			Assert.Contains("text texts/score: " + score, show);
			Assert.Contains("button " + Action.Substring(6), show);
			// Right after the loss the revive screen shows only its action. The close appears
			// within the next 2.5 s.
			Assert.DoesNotContain("button " + Close.Substring(6), show);
			// Leaving the app is not a pause outside a running round.
			p.Run("pause", "wait 2.5");
			Assert.False(c.IsPause());
			Assert.Contains("button " + Close.Substring(6), p.Show());
		}

		[Fact]
		public void ReviveGoesOnFromTheCurrentPlate()
		{
			var p = Lose();
			var c = p.controller;
			int score = c.ib.ku.lh.lc;
			float y = c.hz.transform.position.y;
			p.Run("wait 2.5", Action, "wait 5");
			string show = p.Show();
			Assert.Equal(Controller.e.GAME, c.ik);
			Assert.Contains("screen game", show);
			Assert.Contains("text texts/score: " + score, show);
			// Revive resumes at the height where the ball was lost, to two decimal places, instead
			// of starting a fresh tower.
			Assert.Equal(y, c.hz.transform.position.y, 2);
		}

		[Theory]
		[InlineData(Close)]
		[InlineData("wait 2.5")]
		public void ReviveDeclinedOrRunOutStartsANewRound(string line)
		{
			var p = Lose();
			var c = p.controller;
			int score = c.ib.ku.lh.lc;
			// The waits add up: 2.5 s for the close to appear, then either the close tap or a
			// further 2.5 s that lets the offer run out.
			p.Run("wait 2.5", line, "wait 1");
			string show = p.Show();
			Assert.Equal(Controller.e.GAME, c.ik);
			Assert.DoesNotContain("screen revive", show);
			Assert.DoesNotContain("screen finish", show);
			Assert.Contains("text texts/score: 0", show);
			Assert.Contains("text texts/best: " + score, show);
		}

		[Theory]
		[InlineData(Retry)]
		[InlineData("wait 3")]
		public void WithoutNetworkTheRetryScreenRestartsAndOnlineALossOffersRevive(string line)
		{
			Play p;
			try { p = Lose("offline"); }
			finally { UnityEngine.Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
			var c = p.controller;
			int score = c.ib.ku.lh.lc;
			string show = p.Show();
			Assert.Equal(Controller.e.FINISH, c.ik);
			Assert.DoesNotContain("screen revive", show);
			Assert.Contains("screen finish", show);
			Assert.Contains("text texts/score: " + score, show);
			p.Run("wait 1.5", line, "wait 1");
			show = p.Show();
			Assert.Equal(Controller.e.GAME, c.ik);
			Assert.DoesNotContain("screen finish", show);
			Assert.Contains("text texts/score: 0", show);
			Assert.Contains("text texts/best: " + score, show);
			p.Run("online");
			PlayToLoss(p);
			Assert.Equal(Controller.e.REVIVE, c.ik);
		}

		[Fact]
		public void PauseHoldsTheRoundUntilResumeOrRestart()
		{
			var p = new Play(1);
			var c = p.controller;
			Transform ball = c.hz.nw.transform;
			p.Run("wait 2", "drag 135");
			// Steps about one frame at a time, for up to roughly a second, until the ball rises
			// above 0.5. The pause then lands mid-bounce, where a frozen height is easy to tell.
			for (int i = 0; i < 60 && ball.localPosition.y < 0.5f; i++)
			{
				p.Run("wait 0.017");
			}
			p.Run("pause");
			float bounce = ball.localPosition.y, y = c.hz.transform.position.y;
			p.Run("wait 1.5");
			// The song time is read 1.5 s into the pause and compared 1 s later, so any playback
			// while paused would show up.
			float song = c.hy.songs.GetAudioTime();
			p.Run("wait 1");
			Assert.Contains("popup pause", p.Show());
			Assert.Equal(bounce, ball.localPosition.y);
			Assert.Equal(y, c.hz.transform.position.y);
			Assert.Equal(song, c.hy.songs.GetAudioTime());

			p.Run("click Controller/popups/pause/buttons/resume", "wait 0.6");
			Assert.False(c.IsPause());
			Assert.DoesNotContain("popup pause", p.Show());
			Assert.NotEqual(bounce, ball.localPosition.y);
			Assert.NotEqual(song, c.hy.songs.GetAudioTime());

			int score = c.ib.ku.lh.lc;
			p.Run("pause", "wait 0.2", "click Controller/popups/pause/buttons/restart", "wait 1");
			string show = p.Show();
			Assert.False(c.IsPause());
			Assert.DoesNotContain("popup pause", show);
			// Restarting from pause keeps the round's score as the best before the score returns
			// to zero.
			Assert.Contains("text texts/best: " + score, show);
			Assert.Equal(0, c.ib.ku.lh.lc);
			// The new round's ball bounces.
			bounce = ball.localPosition.y;
			p.Run("wait 0.2");
			Assert.NotEqual(bounce, ball.localPosition.y);
		}

		[Fact]
		public void PausingAfterARestartFromPauseDimsTheScreenAgain()
		{
			var p = new Play(1);
			p.Run("wait 2", "pause", "wait 0.2", "click Controller/popups/pause/buttons/restart", "wait 1", "pause", "wait 0.6");
			Assert.Contains("popup pause", p.Show());
			Assert.True(p.controller.ii.pause.overlap.gameObject.activeInHierarchy);
		}
	}
}
