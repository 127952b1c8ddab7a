using System;
using Telretor.Application;
using Telretor.Application.Misc;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Missions (ControllerMissions, Mission, DisplayMissions, DisplayMissionsProgress) and notifications.</summary>
	public class MissionTests : IDisposable
	{
		const string Reward = "Controller/popups/currency/mission/buttons/close";

		/// <summary>A test that took the network away (`offline`: a lost round goes straight to the retry screen) gives
		/// it back.</summary>
		public void Dispose()
		{
			UnityEngine.Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		/// <summary>Plays as a player does (drags and waits) until the condition holds; true if it came to hold.</summary>
		static bool PlayUntil(Play p, Func<string, bool> seen, int rounds = 300)
		{
			for (int i = 1; i <= rounds; i++)
			{
				p.Run("drag " + (i * 37 % 200 - 100), "wait 0.5");
				if (seen(p.Show()))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>The round is lost and left to run out: revive's countdown (or a completed mission's reward, closed),
		/// then FINISH and a new round.</summary>
		static void EndRound(Play p)
		{
			p.controller.ChangeState(Controller.e.LOSE);
			for (int i = 0; i < 200 && p.controller.ik != Controller.e.GAME; i++)
			{
				p.Run("wait 0.1", "click " + Reward);
			}
			p.Run("wait 0.2");
		}

		/// <summary>A stored data file holding the given ints, for a start that resumes saved missions.</summary>
		static string Stored(params (string key, int value)[] ints)
		{
			PlayerPrefs.FilePath = Play.NewData();
			foreach ((string key, int value) in ints)
			{
				PlayerPrefs.SetInt(key, value);
			}
			return PlayerPrefs.FilePath;
		}

		[Fact]
		public void PlayingCompletesTheFirstMissionAndTheNextFollows()
		{
			// Seed 2 makes mission 1 "PLAY 2 GAMES"; the first round counts one.
			var p = new Play(2);
			p.Run("offline", "wait 1");
			Mission first = p.controller.hy.mission.GetCurrentMission();
			Assert.Equal((1, Mission.Kind.GAMES, 2, 1), (first.index, first.kind, first.values.complete, first.values.progress));
			Assert.Equal(1, Storage.GetInt("missions.1"));

			// The first round lost, the retry screen shows the mission and its bar fills to the game just played.
			Assert.True(PlayUntil(p, s => s.Contains("screen finish")));
			string show = p.Show();
			Assert.Contains("missions/texts/title: MISSION 1", show);
			Assert.Contains("missions/texts/description: PLAY 2 GAMES", show);
			p.Run("wait 1.5");
			Assert.Equal(0.5f, p.controller.ih.finish.GetComponentInChildren<DisplayMissionsProgress>().zb.GetProgress(), 3);

			// The second round completes it: the MISSION notification shows; at the end of that round its reward is
			// paid, then the retry screen shows the next mission.
			Assert.True(PlayUntil(p, s => s.Contains("popup notification.mission")));
			Assert.Equal(Mission.Status.COMPLETE, first.status);
			Assert.True(PlayUntil(p, s => s.Contains("popup mission")));
			int currency = p.controller.GetCurrency();
			// Its close takes no tap until the reward is paid.
			Assert.DoesNotContain(Reward, p.Show());
			p.Run("click " + Reward, "wait 3");
			Assert.Contains("amountText: " + first.values.currency, p.Show());
			Assert.Equal(currency + first.values.currency, Storage.GetInt("values.currency"));
			p.Run("click " + Reward, "wait 1");
			Mission second = p.controller.hy.mission.GetCurrentMission();
			show = p.Show();
			Assert.Contains("missions/texts/description: " + second.GetDescription(), show);
			Assert.Contains("missionsProgress/text: 0/" + second.values.complete, show);
			Assert.Equal(1, Storage.GetInt("missions.index"));
			Assert.Equal((int)Mission.Status.COMPLETE, Storage.GetInt("missions.1.state"));
			p.Run("wait 5");
			Assert.Equal(Controller.e.GAME, p.controller.ik);
		}

		[Fact]
		public void BeatingTheBestShowsTheScoreNotification()
		{
			var p = new Play(2);
			p.Run("wait 1");
			Assert.True(PlayUntil(p, s => s.Contains("popup notification.score")));
			Assert.True(p.controller.ib.ku.lh.le);
			Assert.True(p.controller.ib.ku.lh.lc >= p.controller.ib.ku.lh.ld);
		}

		[Fact]
		public void ShowingANotificationHidesTheOneBefore()
		{
			var p = new Play(1);
			p.Run("wait 1");
			ControllerNotifications notifications = p.controller.hy.notifications;
			notifications.Show(ControllerNotifications.f.MISSION);
			p.Run("wait 0.5");
			notifications.Show(ControllerNotifications.f.ENDLESS);
			Assert.True(notifications.iw.IsShown);
			Assert.False(notifications.ix.IsShown);
			p.Run("wait 0.5");
			string show = p.Show();
			Assert.DoesNotContain("popup notification.mission", show);
			Assert.Contains("popup notification.endless", show);
			// It leaves by itself.
			p.Run("wait 3");
			Assert.DoesNotContain("popup notification", p.Show());
		}

		[Fact]
		public void GenerationFollowsTheIndex()
		{
			var p = new Play(3);
			p.Run("wait 1");
			ControllerMissions missions = p.controller.hy.mission;
			Mission.Kind before = Mission.Kind.NONE, last = Mission.Kind.NONE;
			bool progressive = false, limited = false;
			for (int index = 1; index <= 40; index++)
			{
				Mission m = missions.GetCurrentMission();
				Assert.Equal(index, m.index);
				Assert.Equal(Mission.Status.NORMAL, m.status);
				Assert.True(m.kind != before && m.kind != last && m.kind != Mission.Kind.NONE, $"kind of {index}");
				Assert.True(m.values.currency % 10 == 0 && m.values.currency >= 30 && m.values.currency <= 80);
				int target = m.values.complete, games = m.values.games;
				if (m.behaviour == Mission.Behaviour.GAMES)
				{
					// Only later missions limit the games, and never a GAMES mission.
					Assert.True(index >= 7 && m.kind != Mission.Kind.GAMES && games >= 1 && games <= 5);
					int unit = (m.kind == Mission.Kind.CURRENCY ? 5 : 1000) * games;
					Assert.True(target % unit == 0 && target / unit >= (m.kind == Mission.Kind.CURRENCY ? 1 : 2) && target / unit <= (m.kind == Mission.Kind.CURRENCY ? 5 : 8), $"target of {index}");
					limited = true;
				}
				else
				{
					Assert.Equal((Mission.Behaviour.PROGRESSIVE, 0), (m.behaviour, games));
					switch (m.kind)
					{
					case Mission.Kind.GAMES:
						Assert.True(index < 7 ? target == 2 : target >= 3 && target <= 7, $"target of {index}");
						break;
					case Mission.Kind.CURRENCY:
						Assert.True(target % 10 == 0 && target >= 10 && target <= (index < 7 ? 20 : 200), $"target of {index}");
						break;
					case Mission.Kind.SCORE:
						Assert.True(target % 1000 == 0 && target >= (index < 7 ? 1000 : 2000) && target <= (index < 7 ? 2000 : 50000), $"target of {index}");
						break;
					}
					progressive |= index >= 7 && m.kind != Mission.Kind.GAMES;
				}
				// A slot once made is read back as it was saved, not made anew.
				Mission again = new Mission(p.controller, index);
				Assert.Equal((m.kind, m.behaviour, m.values), (again.kind, again.behaviour, again.values));
				before = last;
				last = m.kind;
				missions.NextMission();
			}
			Assert.True(progressive && limited, $"{progressive} {limited}");
			// A new start resumes at the saved mission.
			p = new Play(4, PlayerPrefs.FilePath);
			p.Run("wait 1");
			Assert.Equal(41, p.controller.hy.mission.GetCurrentMissionIndex());
		}

		[Fact]
		public void ScoreProgressCarriesOverRounds()
		{
			// Seed 3 makes mission 1 "GET 2000 POINTS".
			var p = new Play(3);
			p.Run("wait 1");
			Mission m = p.controller.hy.mission.GetCurrentMission();
			Assert.Equal((Mission.Kind.SCORE, 2000), (m.kind, m.values.complete));
			p.controller.ib.OnScore(1500);
			EndRound(p);
			Assert.Equal((1500, 1), (m.values.start, m.values.plays));
			Assert.Equal(1500, Storage.GetInt("missions.1.values.start"));
			// The new round may have scored already; one point short of the target.
			p.controller.ib.OnScore(2000 - m.values.start - m.values.progress - 1);
			Assert.Equal(Mission.Status.NORMAL, m.status);
			p.controller.ib.OnScore(1);
			Assert.Equal(Mission.Status.COMPLETE, m.status);
			p.Run("wait 0.5");
			Assert.Contains("popup notification.mission", p.Show());
			Assert.Equal(1, p.controller.hy.mission.GetCurrentMissionIndex());
			EndRound(p);
			Assert.Equal(2, p.controller.hy.mission.GetCurrentMissionIndex());
		}

		[Fact]
		public void CurrencyCountsOnlyWhilePlaying()
		{
			// Seed 1 makes mission 1 "COLLECT 20 GEMS".
			var p = new Play(1);
			p.Run("wait 1");
			Mission m = p.controller.hy.mission.GetCurrentMission();
			Assert.Equal((Mission.Kind.CURRENCY, 20), (m.kind, m.values.complete));
			p.controller.ib.OnCurrency(10);
			p.Run("click Controller/screens/game/buttons/store", "wait 1");
			Assert.Equal(Controller.e.STORE, p.controller.ik);
			p.controller.ib.OnCurrency(10);
			Assert.Equal((10, Mission.Status.NORMAL), (m.values.start + m.values.progress, m.status));
		}

		[Fact]
		public void ALimitedMissionStartsOverWhenItsGamesRunOut()
		{
			// Mission 7, saved: collect 50 gems in 2 games.
			string data = Stored(("missions.index", 6), ("missions.7", 1), ("missions.7.type", (int)Mission.Kind.CURRENCY),
				("missions.7.behaviour", (int)Mission.Behaviour.GAMES), ("missions.7.state", (int)Mission.Status.NORMAL),
				("missions.7.values.complete", 50), ("missions.7.values.games", 2), ("missions.7.values.currency", 40));
			var p = new Play(1, data);
			p.Run("wait 1");
			Mission m = p.controller.hy.mission.GetCurrentMission();
			Assert.Equal("COLLECT 50 GEMS IN 2 GAMES", m.GetDescription());
			p.controller.ib.OnCurrency(30);
			EndRound(p);
			Assert.Equal("COLLECT 50 GEMS (1 GAME LEFT)", m.GetDescription());
			Assert.Equal(30, m.values.start);
			p.controller.ib.OnCurrency(10);
			EndRound(p);
			Assert.Equal((0, 0, 2), (m.values.start, m.values.plays, m.values.attempts));
			Assert.Equal("COLLECT 50 GEMS IN 2 GAMES", m.GetDescription());
			Assert.Equal(7, p.controller.hy.mission.GetCurrentMissionIndex());
		}

		[Fact]
		public void SkipAfterFiveAttemptsMovesOnWithoutCountingItComplete()
		{
			var p = new Play(1);
			p.Run("offline", "wait 1");
			p.controller.hy.mission.GetCurrentMission().values.attempts = 4;
			// The lost round is the fifth attempt: the retry screen offers the skip, a rewarded ad.
			p.controller.ChangeState(Controller.e.LOSE);
			p.Run("wait 2");
			Assert.Contains("button Controller/screens/finish/missions/buttons/skip", p.Show());
			p.Run("click Controller/screens/finish/missions/buttons/skip", "wait 2");
			string show = p.Show();
			Assert.Contains("missions/texts/title: MISSION 2", show);
			Assert.Contains("missionsProgress/text: 0/" + p.controller.hy.mission.GetCurrentMission().values.complete, show);
			Assert.Equal((1, 1), (Storage.GetInt("missions.index"), Storage.GetInt("missions.skipped")));
			Assert.Equal(0, p.controller.hy.mission.GetCompleteMissions());
		}
	}
}
