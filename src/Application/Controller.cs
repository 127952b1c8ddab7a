/*
 * Runs the game's screen flow as a state machine over the enum e: ik holds the current state and
 * il the state before it. ChangeState swaps these two fields, runs the matching Enter method and
 * sends a tracker event. Each frame, Update goes through UpdateState to the matching Update
 * method. Nearly every Enter and Update method only forwards to the Environment in ie. Start-up
 * waits 0.1 seconds, then loads song and store data and downloads a song whose callback enters
 * GAME. Screen names are built from ik and the store tab index.
 */
using UnityEngine;
using Telretor.Platform;
using Telretor.Application.Entities;

namespace Telretor.Application
{
	public class Controller : Telretor.Controllers.Controller
	{
		/// <summary>
		/// Screen states. ChangeState has an Enter handler for every member except NONE and PAUSE.
		/// UpdateState runs per-frame work for every member except NONE, LOSE and PAUSE.
		/// </summary>
		public enum e
		{
			NONE,
			LOSE,
			GAME,
			FINISH,
			REVIVE,
			STORE,
			SONG,
			RENT,
			MORE,
			WHEEL,
			CAPTURE,
			PROMOTION,
			PAUSE
		}

		/// <summary>
		/// Screen components assigned in the inspector and reached through ih; the store screen's
		/// tabIndex is also read when screen names are built.
		/// </summary>
		[System.Serializable]
		public class Screens
		{
			public Telretor.Application.Screens.Game game;
			public Telretor.Application.Screens.Finish finish;
			public Telretor.Application.Screens.Revive revive;
			public Telretor.Application.Screens.Rent rent;
			public Telretor.Application.Screens.More more;
			public Telretor.Application.Screens.Wheel wheel;
			public Telretor.Application.Screens.Capture capture;
			public Telretor.Application.Screens.Promotion promotion;
			public Telretor.Application.Screens.Store store;
		}

		/// <summary>
		/// Popups assigned in the inspector, grouped by kind; both screen-name methods check the
		/// present popup in currency before anything else.
		/// </summary>
		[System.Serializable]
		public class Popups
		{
			[System.Serializable]
			public class Currency
			{
				public Telretor.Application.Popups.CurrencyMission mission;
				public Telretor.Application.Popups.CurrencyPresent present;
				public Telretor.Application.Popups.CurrencyPromotion promotion;
			}

			[System.Serializable]
			public class Unlock
			{
				public Telretor.Application.Popups.UnlockIndex index;
				public Telretor.Application.Popups.UnlockRandom random;
			}

			public Telretor.Application.Popups.Process process;
			public Telretor.Application.Popups.Pause pause;
			public Popups.Currency currency;
			public Popups.Unlock unlock;
		}

		/// <summary>
		/// Camera nodes; GetCamera takes its Camera component from main.
		/// </summary>
		[System.Serializable]
		public class Cameras
		{
			public Node parent;
			public Node main;
			public Node share;
			public Node ui;
		}

		/// <summary>
		/// Sub-controllers used at start-up: songs loads the song list and downloads a song, and
		/// store loads its data.
		/// </summary>
		[System.Serializable]
		public class Controllers
		{
			public ControllerStore store;
			public ControllerMissions mission;
			public ControllerApplications applications;
			public ControllerNotifications notifications;
			public ControllerSongs songs;
		}

		[Header("Controller references")]
		public Cameras hx;
		public Controllers hy;
		public Character hz;
		public Control ia;
		public Counter ib;
		public Generator ic;
		public Environment ie;
		public Elements ig;
		public Screens ih;
		public Popups ii;

		[Header("Controller references")]
		public RenderTexture ij;

		[HideInInspector]
		public Controller.e ik;

		[HideInInspector]
		public Controller.e il;

		protected virtual void EnterCapture(int index)
		{
			ie.OnCapture();
		}

		/// <summary>
		/// Per-frame entry point; all state-specific work happens in UpdateState.
		/// </summary>
		protected override void Update()
		{
			UpdateState();
		}

		public override int GetBeginCurrency()
		{
			// This getter and the other counter getters below read their values directly from
			// ib.ku on each call.
			return ib.ku.lp;
		}

		protected override void __ne5fd06fed88a3646416a8d85()
		{
			ie.OnPause();
		}

		public override string __n8753ed684b12aa8b32933fe3()
		{
			// Has the same checks in the same order as GetScreenName below, but returns different
			// string constants from each branch.
			if (((Node)ii.currency.present).__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
			{
				return "tutorial";
			}

			Controller.e state = ik;
			switch (state)
			{
			case Controller.e.NONE:
				return "promotion.index";
			case Controller.e.STORE:
				int tab = ih.store.tabIndex;
				switch (tab)
				{
				case 0:
					return "structure.songs";
				case 1:
					return "file:///";
				case 2:
					return "Play";
				}

				return "promotion.time";
			case Controller.e.MORE:
				return ", ";
			case Controller.e.PROMOTION:
				return ", ";
			case Controller.e.FINISH:
				return ")";
			case Controller.e.WHEEL:
				return "Sprites/Default";
			case Controller.e.GAME:
				return "Native Audio";
			}

			return ik.ToString().ToLower();
		}

		public override string GetScreenName()
		{
			// The flag on the present popup's Node takes priority over every state, so "gift" is
			// returned even during a game.
			if (((Node)ii.currency.present).__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
			{
				return "gift";
			}

			switch (ik)
			{
			case Controller.e.NONE:
				return "loading";
			case Controller.e.STORE:
				// Store tabs 0, 1 and 2 get their own names; any other tab index falls back to
				// "shop".
				switch (ih.store.tabIndex)
				{
				case 0:
					return "shop_ball";
				case 1:
					return "shop_platform";
				case 2:
					return "shop_song";
				}

				return "shop";
			case Controller.e.MORE:
				return "settings";
			case Controller.e.PROMOTION:
				return "daily_reward";
			case Controller.e.FINISH:
				return "retry";
			case Controller.e.WHEEL:
				return "spin";
			case Controller.e.GAME:
				return "action_phase";
			}

			// States without a case use the lowercase enum name: REVIVE gives "revive", LOSE gives
			// "lose" and PAUSE gives "pause".
			return ik.ToString().ToLower();
		}

		protected override void __n9096e8a0b7656588105d69c8()
		{
			ie.OnResume();
		}

		protected virtual void EnterPromotion(int index)
		{
			ie.OnPromotion();
		}

		public override void __n68d7aa22da06477df9991c97(string value)
		{
		}

		protected virtual void EnterMore(int index)
		{
			ie.OnMore();
		}

		protected virtual void UpdateRent()
		{
			ie.UpdateRent();
		}

		private void BeginGame()
		{
			// The state change happens first, so EnterGame runs before the tutorial check. When
			// the stored "tutorial" flag is false, a TUTORIAL_BEGIN event is sent and ib.kx is set
			// to true.
			ChangeState(Controller.e.GAME, 0);

			if (!Storage.GetBool("tutorial"))
			{
				Tracker.__n71ed5f05b2a20d9800a640fb.Send(FireEvent.TUTORIAL_BEGIN, string.Empty);
				ib.kx = true;
			}
		}

		public virtual void ChangeState(Controller.e state = Controller.e.NONE, int index = 0)
		{
			// NONE means "go back", and the previous state becomes the target. Example: with ik =
			// STORE and il = GAME, ChangeState() sets il = STORE and ik = GAME, then calls
			// EnterGame. A second ChangeState() returns to STORE.
			if (state == Controller.e.NONE)
			{
				state = il;
			}

			// Asking for the current state does nothing: no Enter method runs and no tracker event
			// is sent. While both fields are still NONE, a default call also does nothing.
			if (ik != state)
			{
				il = ik;
				ik = state;

				// PAUSE has no case here, so entering PAUSE only updates the two fields and sends
				// the event.
				switch (ik)
				{
				case Controller.e.LOSE:
					EnterLose(index);
					break;
				case Controller.e.GAME:
					EnterGame(index);
					break;
				case Controller.e.FINISH:
					EnterFinish(index);
					break;
				case Controller.e.REVIVE:
					EnterRevive(index);
					break;
				case Controller.e.STORE:
					EnterStore(index);
					break;
				case Controller.e.SONG:
					EnterSong(index);
					break;
				case Controller.e.RENT:
					EnterRent(index);
					break;
				case Controller.e.MORE:
					EnterMore(index);
					break;
				case Controller.e.WHEEL:
					EnterWheel(index);
					break;
				case Controller.e.CAPTURE:
					EnterCapture(index);
					break;
				case Controller.e.PROMOTION:
					EnterPromotion(index);
					break;
				}

				// Sent after the Enter method, and only on a real state change.
				Tracker.__n50f82c4ba26ac7ec6459a03e.Send();
			}
		}

		protected virtual void UpdateMore()
		{
			ie.UpdateMore();
		}

		protected virtual void EnterRent(int index)
		{
			ie.OnRent();
		}

		public override void OnPurchaseRestore(string product)
		{
			// Only "noads" is handled: ads are disabled and the More screen refreshes its buttons.
			// A null product or any other product is ignored.
			if (product != null)
			{
				if (product == "noads")
				{
					Ad.Disable();
					ih.more.UpdateButtons();
				}
			}
		}

		public override int GetPlayTime()
		{
			return ib.ku.lo;
		}

		public override int GetCurrency()
		{
			return ib.ku.ll;
		}

		protected virtual void UpdateStore()
		{
			ie.UpdateStore();
		}

		protected virtual void EnterLose(int index)
		{
			ie.OnLose();
		}

		protected virtual void UpdateCapture()
		{
			ie.UpdateCapture();
		}

		protected virtual void EnterStore(int index)
		{
			ie.OnStore();
		}

		protected override void __nec5377058ddb9afa579ca112()
		{
			UpdateState();
		}

		protected virtual void UpdateWheel()
		{
			ie.UpdateWheel();
		}

		public virtual void Reset()
		{
			// Clears the Elements held in ig; the state is not changed.
			ig.Clear();
		}

		protected virtual void UpdateSong()
		{
			ie.UpdateSong();
		}

		protected override void OnStart()
		{
			// After the base start-up, a tween sequence waits 0.1 seconds and then calls
			// OnContentReady, so loading starts a short delay after start.
			base.OnStart();
			((Tweener)this).Sequence(new DG.Tweening.Tween[]
			{
				Tweener_Delay.Delay((Node)this, 0.1),
				Tweener_Misc.Finish((Node)this, new DG.Tweening.TweenCallback(OnContentReady))
			});
		}

		protected virtual void UpdateGame()
		{
			ie.UpdateGame();
		}

		protected virtual void UpdateRevive()
		{
			ie.UpdateRevive();
		}

		public override Camera GetCamera()
		{
			// Takes the Camera component from the main camera node; GetComponent returns null if
			// that node has none.
			return ((Component)hx.main).GetComponent<Camera>();
		}

		protected void OnApplicationPause(bool paused)
		{
			Controller.e state = ik;

			// Pause runs for either value of paused, but only while the state is GAME. In every
			// other state, PAUSE included, this event is ignored.
			if (state != Controller.e.GAME)
			{
				return;
			}

			Pause();
		}

		public override void OnPurchaseReady(string product)
		{
		}

		protected virtual void UpdatePromotion()
		{
			ie.UpdatePromotion();
		}

		protected virtual void UpdateState()
		{
			Controller.e state = ik;

			// One dispatch per frame; NONE, LOSE and PAUSE get no per-frame work.
			switch (state)
			{
			case Controller.e.GAME:
				UpdateGame();
				break;
			case Controller.e.FINISH:
				UpdateFinish();
				break;
			case Controller.e.REVIVE:
				UpdateRevive();
				break;
			case Controller.e.STORE:
				UpdateStore();
				break;
			case Controller.e.SONG:
				UpdateSong();
				break;
			case Controller.e.RENT:
				UpdateRent();
				break;
			case Controller.e.MORE:
				UpdateMore();
				break;
			case Controller.e.WHEEL:
				UpdateWheel();
				break;
			case Controller.e.CAPTURE:
				UpdateCapture();
				break;
			case Controller.e.PROMOTION:
				UpdatePromotion();
				break;
			}
		}

		protected override void OnApplicationFocus()
		{
		}

		protected virtual void EnterRevive(int index)
		{
			ie.OnRevive();
		}

		protected override void __nc48bcc2a644367fcb7cee865()
		{
		}

		protected virtual void EnterGame(int index)
		{
			ie.OnGame();
		}

		private void OnContentReady()
		{
			// The song list and store data are loaded before DownloadSong, whose callback is
			// BeginGame, the method that enters GAME. The store screen is notified last.
			Tracker.__n50f82c4ba26ac7ec6459a03e.Send();

			hy.songs.LoadListSong();
			hy.store.LoadData();
			hy.songs.DownloadSong(BeginGame);
			ih.store.OnContent();
		}

		protected virtual void UpdateFinish()
		{
			ie.UpdateFinish();
		}

		protected virtual void EnterSong(int index)
		{
			ie.OnSong();
		}

		public override int GetSessionCount()
		{
			return ib.ku.lk;
		}

		protected virtual void EnterFinish(int index)
		{
			ie.OnFinish();
		}

		protected override void __n569094e0401d0517ba7e08e8()
		{
			ie.OnResume();
		}

		protected virtual void EnterWheel(int index)
		{
			ie.OnWheel();
		}
	}
}
