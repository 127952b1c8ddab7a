using System;
using UnityEngine;

namespace Telretor.Application
{
	/// <summary>
	/// Keeps the player's numbers: the run's score and the best, the progress through the stage,
	/// the level, the currency, the games played and the play time. The lasting ones are kept in
	/// Storage; the game events it hears go on to the missions.
	/// </summary>
	public class Counter : StateEntity
	{
		[Serializable]
		public class Values
		{
			[Serializable]
			public class Scores
			{
				/// <summary>Score of the current run.</summary>
				public int lc;

				/// <summary>Best score of all runs.</summary>
				public int ld;

				/// <summary>Set once the current run has beaten the best it started with.</summary>
				public bool le;
			}

			[Serializable]
			public class Stage
			{
				/// <summary>Plates passed in the current stage.</summary>
				public int lf;

				/// <summary>Plates of the current stage.</summary>
				public int lg;
			}

			public Values.Scores lh = new Values.Scores();
			public Values.Stage li = new Values.Stage();

			/// <summary>Games played, one per fresh round.</summary>
			public int lk;

			/// <summary>Currency held.</summary>
			public int ll;

			/// <summary>Level, zero-based.</summary>
			public int ln;

			/// <summary>Play time in whole seconds, rounds only.</summary>
			public int lo;

			/// <summary>Currency held when this session began.</summary>
			public int lp;
		}

		/// <summary>
		/// The currency display; the store shakes it when an item costs more than is held.
		/// </summary>
		[Header("Counter references")]
		public Node no;

		[HideInInspector]
		public Counter.Values ku = new Counter.Values();

		/// <summary>
		/// Set when the ball completes a stage; cleared when a round ends or starts again.
		/// </summary>
		[HideInInspector]
		public bool kw;

		/// <summary>
		/// Set by the controller while the first round of a new player (the tutorial) runs.
		/// </summary>
		[HideInInspector]
		public bool kx;

		/// <summary>
		/// Set for a trial run of a song; the store clears it when it starts a song as a real run.
		/// </summary>
		[HideInInspector]
		public bool isTest;

		/// <summary>Play time with its fractions; ku.lo is its whole part.</summary>
		protected float time;

		/// <summary>The best score when the current round began.</summary>
		protected int best;

		/// <summary>True from a fresh round's start until its finish has been counted.</summary>
		protected bool running;

		protected override void OnStart()
		{
			base.OnStart();

			ku.lh.ld = Storage.GetInt("values.score.best");
			ku.lk = Storage.GetInt("values.games");
			ku.ll = Storage.GetInt("values.currency");
			ku.ln = Storage.GetInt("values.level");
			ku.lo = Storage.GetInt("values.time");
			ku.lp = ku.ll;
			time = ku.lo;
		}

		/// <summary>
		/// Adds the points to the run's score, and the best follows it. The first time in a round
		/// that the score passes the best held when the round began (if there was one), the new
		/// best is announced.
		/// </summary>
		public virtual void OnScore(int points)
		{
			ku.lh.lc += points;
			controller.hy.mission.OnScore(points);

			if (ku.lh.lc > best && best > 0 && !ku.lh.le)
			{
				ku.lh.le = true;
				controller.ie.OnBest();
			}

			if (ku.lh.lc > ku.lh.ld)
			{
				ku.lh.ld = ku.lh.lc;
			}

			controller.ih.game.UpdateData();
		}

		/// <summary>
		/// Counts plates passed in the stage; the game screen shows lf out of lg.
		/// </summary>
		public virtual void OnProcess(int amount)
		{
			ku.li.lf += amount;
		}

		/// <summary>
		/// Adds (or, with a negative amount, spends) currency. Callers save afterwards.
		/// </summary>
		public virtual void OnCurrency(int amount)
		{
			ku.ll += amount;
			controller.hy.mission.OnCurrency(amount);
		}

		/// <summary>
		/// A stage was completed: the level goes up and is saved at once.
		/// </summary>
		public virtual void OnLevel()
		{
			ku.ln++;
			OnTutorial();
			Save();
		}

		/// <summary>
		/// Starts the stage progress again from zero.
		/// </summary>
		public virtual void Reset()
		{
			ku.li.lf = 0;
		}

		public virtual void Save()
		{
			Storage.SetInt("values.score.best", ku.lh.ld);
			Storage.SetInt("values.games", ku.lk);
			Storage.SetInt("values.currency", ku.ll);
			Storage.SetInt("values.level", ku.ln);
			Storage.SetInt("values.time", ku.lo);
			Storage.Save();
		}

		/// <summary>
		/// The first round of a new player ends the tutorial, whether it is lost or a stage is
		/// completed.
		/// </summary>
		protected virtual void OnTutorial()
		{
			if (!kx)
			{
				return;
			}

			kx = false;
			Storage.SetBool("tutorial", true);
		}

		/// <summary>
		/// A fresh round (not a revive): the score and progress start from zero and one more game is
		/// counted.
		/// </summary>
		public virtual void OnGame()
		{
			ku.lh.lc = 0;
			ku.lh.le = false;
			best = ku.lh.ld;
			kw = false;
			Reset();
			ku.lk++;
			running = true;
			controller.hy.mission.OnGame();
			Save();
		}

		public virtual void OnLose()
		{
			OnTutorial();
			Save();
		}

		/// <summary>
		/// The round is over. The finish state can be entered twice for one round (the finish
		/// screen, then its restart), so the missions hear of it once.
		/// </summary>
		public virtual void OnFinish()
		{
			if (running)
			{
				running = false;
				controller.hy.mission.OnFinish();
			}

			Save();
		}

		/// <summary>
		/// Play time runs only while a round is played and not paused.
		/// </summary>
		public virtual void UpdateGame()
		{
			if (controller.IsPause())
			{
				return;
			}

			time += Time.deltaTime;
			ku.lo = (int)time;
		}
	}
}
