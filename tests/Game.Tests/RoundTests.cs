using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telretor.Application;
using Telretor.Application.Entities;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>A round: the ball falls through gaps (scoring), bounces on Normal arches, survives a Fail arch on a boost
	/// and ends the stage on a Finish plate. The tower is turned with drags, reading the plates ahead.</summary>
	public class RoundTests
	{
		static Play Start(int seed, int level, string data = null)
		{
			data ??= Play.NewData();
			PlayerPrefs.FilePath = data;
			PlayerPrefs.SetInt("values.level", level);
			PlayerPrefs.Save();
			return new Play(seed, data);
		}

		static void Until(Play p, Func<bool> done, float seconds = 6f)
		{
			for (int frames = (int)(seconds * 60f); !done() && frames > 0; frames--)
			{
				p.commands.Wait(Host.Commands.Frame);
			}
			Assert.True(done());
		}

		/// <summary>Runs until the ball lands (its collider goes off for the bounce); every score seen on the way is added.</summary>
		static void Land(Play p, List<int> scores = null)
		{
			Character ball = p.controller.hz;
			Until(p, () => ball.nz.enabled && p.controller.ik == Controller.e.GAME);
			Until(p, () =>
			{
				int score = p.controller.ib.ku.lh.lc;
				if (scores != null && (scores.Count == 0 || scores[^1] != score)) scores.Add(score);
				return !ball.nz.enabled || p.controller.ik != Controller.e.GAME;
			});
		}

		/// <summary>The plates below the one the ball stands on, top first.</summary>
		static List<Plate> Below(Controller c)
		{
			return c.ie.content.GetComponentsInChildren<Plate>().Where(x => x.transform.position.y < c.hz.transform.position.y - 3f)
				.OrderByDescending(x => x.transform.position.y).ToList();
		}

		/// <summary>The tag under the ball once the tower turns by `turn` degrees: "" for a gap the ball falls through, null
		/// for an edge.</summary>
		static string Under(Plate plate, int turn)
		{
			float nearest = 180f;
			string tag = "";
			foreach (Arch arch in plate.GetComponentsInChildren<Arch>())
			{
				float d = Mathf.Abs(Mathf.DeltaAngle(arch.transform.eulerAngles.y + turn, 0f));
				if (d < nearest) { nearest = d; tag = arch.tag; }
			}
			return nearest < 15f ? tag : nearest > 36f ? "" : null;
		}

		/// <summary>Drags the tower to the middle of the widest range of turns that puts tags[i] under the ball on plate i.</summary>
		static void Turn(Play p, params string[] tags)
		{
			List<Plate> plates = Below(p.controller);
			List<int> ok = Enumerable.Range(-180, 360).Where(t => tags.Select((tag, i) => Under(plates[i], t) == tag).All(x => x)).ToList();
			Assert.True(ok.Count > 0, string.Join(" ", plates.Select(x => x.name + "@" + x.transform.eulerAngles.y)));
			int best = 0, length = 0;
			for (int i = 0, run = 0; i < ok.Count; i++)
			{
				run = i > 0 && ok[i] == ok[i - 1] + 1 ? run + 1 : 1;
				if (run > length) { length = run; best = ok[i] - (run - 1) / 2; }
			}
			// A drag of DX pixels turns the tower by -DX/3 degrees (a screen width 1080 px is a full turn).
			p.Run("drag " + (-3 * best).ToString(CultureInfo.InvariantCulture));
		}

		[Fact]
		public void PassesScoreStreakTimesLevelAndANormalLandingBouncesAndResetsTheStreak()
		{
			Play p = Start(2, 1);
			Controller c = p.controller;
			Land(p);
			Plate landing = Below(c)[1];
			Turn(p, "", "Normal");
			Assert.True(c.hy.songs.audioSource.isPlaying);
			var scores = new List<int>();
			Land(p, scores);
			// The plate landed on first breaks (streak 1), the next is passed (streak 2); at level 1 (+1) each counts twice.
			Assert.Equal(new[] { 0, 2, 6 }, scores);
			Assert.Equal(landing.transform.position.y + 2f, c.hz.transform.position.y, 3);
			p.commands.Wait(0.4f);
			Assert.True(c.hz.nw.transform.localPosition.y > 1f);

			Land(p, scores);
			Assert.Equal(8, scores[^1]);
			string show = p.Show();
			Assert.Contains("text texts/score: 8", show);
			Assert.DoesNotContain("texts/best", show);
		}

		[Fact]
		public void ABoostSurvivesAFailArchAndNoBoostLoses()
		{
			Play p = Start(11, 0);
			Controller c = p.controller;
			Land(p);
			Plate fail = Below(c)[2];
			Turn(p, "", "", "Fail");
			var scores = new List<int>();
			Land(p, scores);
			p.commands.Wait(0.1f);
			Assert.Equal(Controller.e.GAME, c.ik);
			Assert.True(fail.isBroken);
			// Passes score streak 1, 2, 3; the boosted landing smashes the Fail plate (streak 4).
			Assert.Equal(new[] { 0, 1, 3, 6, 10 }, scores);

			Turn(p, "Fail");
			Land(p);
			Assert.NotEqual(Controller.e.GAME, c.ik);
		}

		[Fact]
		public void AFinishPlateEndsTheStageAndTheRunGoesOn()
		{
			string data = Play.NewData();
			Play p = Start(11, 0, data);
			Controller c = p.controller;
			Land(p);
			while (!Below(c)[0].CompareTag("Finish"))
			{
				Turn(p, "Normal");
				Land(p);
			}
			Plate finish = Below(c)[0];
			Land(p);
			// The ENDLESS notification shows at the first Finish of the run.
			Assert.Contains("popup notification.endless", p.Show());
			p.commands.Wait(2f);
			Assert.Equal(1, c.ib.ku.ln);
			Assert.Equal(Controller.e.GAME, c.ik);
			Assert.True(c.hz.transform.position.y > finish.transform.position.y + 10f);
			// The next stage starts on a Finish plate of index 0: the stage shows, the ENDLESS notice does not again.
			Land(p);
			string show = p.Show();
			Assert.Contains("text texts/levelFrom: 2", show);
			Assert.DoesNotContain("popup notification.endless", show);

			int score = c.ib.ku.lh.lc;
			p = new Play(12, data);
			p.commands.Wait(1f);
			show = p.Show();
			Assert.Contains("text texts/best: " + score, show);
			Assert.Contains("text texts/levelFrom: 2", show);
		}
	}
}
