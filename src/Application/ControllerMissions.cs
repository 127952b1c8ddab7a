/*
 * Tracks the current mission and how many missions were skipped, forwards game events to the
 * Mission object and saves progress through Storage. OnStart restores the skip count and the
 * mission index. NextMission, SkipMission and OnFinish move to the next index and save. Some event
 * hooks forward only while controller.ik is GAME, and a few variants only while it is REVIVE or
 * NONE. The other hooks forward in any state.
 */
using UnityEngine;
using Telretor.Application.Entities;
using Telretor.Common.Utilities;

namespace Telretor.Application
{
	public class ControllerMissions : Entity
	{
		protected Telretor.Application.Misc.Mission mission;
		
		/// <summary>
		/// Number of skipped missions; subtracted when completed missions are counted and saved
		/// together with the index.
		/// </summary>
		protected int skipped;


		public virtual void OnCurrency(int amount = 1)
		{
			// Events outside GAME are dropped, so currency gained on other screens does not count
			// toward the mission.
			if (controller.ik != Controller.e.GAME)
			{
				return;
			}

			mission.OnCurrency(amount);
		}

		public virtual void OnCapture()
		{
			mission.OnCapture();
		}

		public virtual Telretor.Application.Misc.Mission __nbcc3b5f769c7c2df2ed127fd()
		{
			return mission;
		}

		public virtual void __ne7a9eea5d1c961642bdfe63d()
		{
			// Adding 0 builds a fresh mission at the same index, then saves it under
			// SaveSnapshot's keys instead of SaveProgress's.
			mission = new Telretor.Application.Misc.Mission(controller, mission.index + 0);
			SaveSnapshot();
		}

		public virtual void OnWheel()
		{
			mission.OnWheel();
		}

		public virtual Telretor.Application.Misc.Mission GetCurrentMission()
		{
			return mission;
		}

		public virtual void OnJump(int amount = 1)
		{
			if (controller.ik != Controller.e.GAME)
			{
				return;
			}

			mission.OnJump(amount);
		}

		public virtual string GetCurrentMissionDescription()
		{
			return mission.GetDescription();
		}

		public virtual int GetCurrentMissionIndex()
		{
			return mission.GetIndex();
		}

		public virtual void __nb46530df834700e57ef3c715()
		{
			mission.OnWheel();
		}

		public virtual void __nfe7fdbd117401df1734805bd()
		{
			mission.OnWheel();
		}

		public virtual void OnMore()
		{
			mission.OnMore();
		}

		protected override void OnStart()
		{
			base.OnStart();

			skipped = Storage.GetInt("missions.skipped");
			// Adds 1 to the stored index, which cancels the -1 in SaveProgress. Example: index 5
			// is saved as 4 and rebuilt as 5.
			mission = new Telretor.Application.Misc.Mission(controller, Storage.GetInt("missions.index") + 1);
		}

		public virtual void OnRevive()
		{
			mission.OnRevive();
		}

		public virtual int GetCompleteMissions()
		{
			// Example: at mission index 7 with 2 skipped, 7 - 2 - 1 = 4 missions count as
			// complete.
			return mission.GetIndex() - skipped - 1;
		}

		public virtual void __n375f640810db02104c4154e5(int amount = 1)
		{
			if (controller.ik != Controller.e.REVIVE)
			{
				return;
			}

			mission.__nf4919469bc3975703c1f12f8(amount);
		}

		public virtual void __n704f24c8e320a0230ea2f1b7()
		{
			mission.OnPromotion();
		}

		public virtual void __nc2bef6c7ceb513a70fe96cb5()
		{
			mission.__n476a7f45ff53e73a4918766f();
		}

		public virtual int __n1315a07f9d320d7ddcfb0c84()
		{
			return mission.GetIndex() - skipped - 1;
		}

		public virtual void OnPromotion()
		{
			mission.OnPromotion();
		}

		public virtual void NextMission()
		{
			// Replaces the mission with one at the next index and saves at once, so progress is
			// kept across restarts.
			mission = new Telretor.Application.Misc.Mission(controller, mission.index + 1);
			SaveProgress();
		}

		protected virtual void SaveSnapshot()
		{
			// Writes the same values as SaveProgress but under different keys, and OnStart does
			// not read those keys.
			Storage.SetInt("android.media.SoundPool$OnLoadCompleteListener", GetCurrentMissionIndex() - 1);
			Storage.SetInt("awesome", skipped);
			Storage.Save();
		}

		public virtual void __n8f93b7a61d12c257ff0a3542()
		{
			mission = new Telretor.Application.Misc.Mission(controller, mission.index + 0);
			SaveSnapshot();
		}

		public virtual void OnGame()
		{
			mission.OnGame();
		}

		public virtual void OnBoost(int amount = 1)
		{
			if (controller.ik != Controller.e.GAME)
			{
				return;
			}

			mission.OnBoost(amount);
		}

		public virtual int __n88a0f293a411be7acc28bae2()
		{
			return mission.GetIndex() - skipped - 1;
		}

		public virtual void __nf5796950f752074018114824()
		{
			mission.OnPromotion();
		}

		public virtual void __n1bf3e856bf503c413d419df4(int amount = 1)
		{
			if (controller.ik != Controller.e.REVIVE)
			{
				return;
			}

			mission.OnCurrency(amount);
		}

		protected virtual void SaveProgress()
		{
			Storage.SetInt("missions.index", GetCurrentMissionIndex() - 1);
			Storage.SetInt("missions.skipped", skipped);
			Storage.Save();
		}

		public virtual void SkipMission()
		{
			// Incremented before NextMission, so the saved skip count already includes this
			// mission.
			skipped = skipped + 1;
			NextMission();
		}

		public virtual void __n5b7ebb47c5afffc643a634aa()
		{
			mission.__nad5b4e27f3df02fc71c25bcd();
		}

		public virtual void OnRent()
		{
			mission.OnRent();
		}

		public virtual void __na77da73b362085d68292c2d9()
		{
			skipped = skipped + 1;
			NextMission();
		}

		public virtual void OnFinish()
		{
			mission.OnFinish();

			// Moves on only when the finished run leaves the mission COMPLETE; otherwise the same
			// mission stays active.
			if (mission.status != Telretor.Application.Misc.Mission.Status.COMPLETE)
			{
				return;
			}

			NextMission();
		}

		public virtual void OnScore(int amount = 1)
		{
			if (controller.ik != Controller.e.GAME)
			{
				return;
			}

			mission.OnScore(amount);
		}

		public virtual void __ne450419bca72db153f4162b8(int amount = 1)
		{
			// This variant forwards only while the state is NONE.
			if (controller.ik != Controller.e.NONE)
			{
				return;
			}

			mission.__n63921aef89d9a27e7060b544(amount);
		}

		public virtual void OnStore()
		{
			mission.OnStore();
		}

		public virtual void __nf852805d16e8b1461cb6c6ff()
		{
			mission.__n94ad69a11c5151ee3dc5bc42();
		}
	}
}
