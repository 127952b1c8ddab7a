/*
 * Tracks one numbered mission that is kept in Storage under keys prefixed "missions.{index}". On
 * construction it either generates a random mission, when the "missions.{index}" flag is 0, and
 * saves it, or loads the saved fields. Game events such as OnGame, OnScore and OnCurrency add
 * progress only when they match the mission's kind. OnFinish counts plays and schedules
 * FinishNormal or FinishComplete through the controller. Progress is kept in two parts: a
 * committed start and an unsaved progress that Commit folds into start before saving.
 */
namespace Telretor.Application.Misc {
    public class Mission {
        public Mission.Behaviour behaviour;
        public Mission.Values values;
        public Mission.Status status;
        public Mission.Kind kind;
        /// <summary>
        /// Selects this mission's Storage keys, and it is compared with 7 to pick the smaller
        /// targets for early missions.
        /// </summary>
        public int index;
        /// <summary>
        /// Set once a GAMES-behaviour mission runs out of plays, so that FinishNormal resets it
        /// instead of committing it.
        /// </summary>
        public bool failed;
        public Controller controller;
        public enum Status : int {
            NONE = 0,
            NORMAL = 1,
            COMPLETE = 2,
        }
        public enum Kind : int {
            NONE = 0,
            GAMES = 1,
            CURRENCY = 2,
            SCORE = 3,
        }
        public enum Behaviour : int {
            NONE = 0,
            GAMES = 1,
            PROGRESSIVE = 2,
            ONCE = 3,
        }
        /// <summary>
        /// start holds committed progress and progress holds progress from the current game, which
        /// is never written to Storage. complete is the target, and the mission completes when
        /// start + progress reaches it.
        /// </summary>
        public struct Values {
            public int start;
            public int complete;
            public int progress;
            public int games;
            public int plays;
            public int attempts;
            public int currency;
        }
		protected virtual void OnNormal() {
		}
		/// <summary>
		/// Returns true only when a new mission was built, and Load then saves it.
		/// </summary>
		protected virtual bool Generate() {
			if (Storage.GetInt(string.Format("missions.{0}", index)) == 0) {
				bool retry = true;
				Mission.Status newStatus = Mission.Status.NORMAL;
				int newKind = Math.Random(1, 3);
				// Rerolls the kind until it differs from the saved types of the two preceding
				// missions.
				while (retry) {
					retry = false;
					newStatus = Mission.Status.NORMAL;
					newKind = Math.Random(1, 3);
					if (Storage.GetInt(global::System.String.Format("missions.{0}.type", index - 2)) == newKind) {
						retry = true;
					}
					if (Storage.GetInt(global::System.String.Format("missions.{0}.type", index - 1)) == newKind) {
						retry = true;
					}
				}
				Mission.Behaviour newBehaviour = Mission.Behaviour.NONE;
				int currency = Math.Random(3, 8) * 10;
				int games = 0;
				int target = 0;
				switch ((Mission.Kind)newKind) {
				case Mission.Kind.GAMES:
					newBehaviour = Mission.Behaviour.PROGRESSIVE;
					// GAMES missions are always progressive, and missions before index 7 need only
					// 2 games.
					target = ((index < 7) ? 2 : Math.Random(3, 7));
					break;
				case Mission.Kind.CURRENCY:
					if ((index < 7) || Math.Probably(50u)) {
						newBehaviour = Mission.Behaviour.PROGRESSIVE;
						target = ((index >= 7) ? Math.Random(1, 20) : Math.Random(1, 2)) * 10;
					} else {
						newBehaviour = Mission.Behaviour.GAMES;
						games = Math.Random(1, 5);
						// The gem target scales with the game allowance: if games is 3 and the
						// roll is 2, target is 2*5*3 = 30.
						target = Math.Random(1, 5) * 5 * games;
					}
					break;
				case Mission.Kind.SCORE:
					if ((index < 7) || Math.Probably(50u)) {
						newBehaviour = Mission.Behaviour.PROGRESSIVE;
						target = ((index >= 7) ? Math.Random(2, 50) : Math.Random(1, 2)) * 1000;
					} else {
						newBehaviour = Mission.Behaviour.GAMES;
						games = Math.Random(1, 5);
						target = Math.Random(2, 8) * 1000 * games;
					}
					break;
				}
				behaviour = newBehaviour;
				status = newStatus;
				kind = (Mission.Kind)newKind;
				values.complete = target;
				values.games = games;
				values.currency = currency;
				return true;
			}
			return false;
		}
		public virtual void OnGame() {
			// Banks the previous game's progress into start without saving, before counting this
			// game.
			values.start +=  values.progress;
			values.progress = 0;
			switch ((kind)) {
			case Mission.Kind.GAMES:
				AddProgress(1);
				break;
			default:
				break;
			}
		}
		protected virtual void Load() {
			// A freshly generated mission is saved at once, so the flag is 1 on the next load.
			// Progress is not stored, so it starts at zero.
			if (!Generate()) {
				failed = false;
				behaviour = ((Mission.Behaviour)Storage.GetInt(string.Format("missions.{0}.behaviour", index)));
				status = ((Mission.Status)Storage.GetInt(string.Format("missions.{0}.state", index)));
				kind = ((Mission.Kind)Storage.GetInt(string.Format("missions.{0}.type", index)));
				values.complete = Storage.GetInt(string.Format("missions.{0}.values.complete", index));
				values.start = Storage.GetInt(string.Format("missions.{0}.values.start", index));
				values.games = Storage.GetInt(string.Format("missions.{0}.values.games", index));
				values.plays = Storage.GetInt(string.Format("missions.{0}.values.plays", index));
				values.attempts = Storage.GetInt(string.Format("missions.{0}.values.attempts", index));
				values.currency = Storage.GetInt(string.Format("missions.{0}.values.currency", index));
			} else {
				Save();
			}
		}
		protected virtual void OnComplete() {
			// The controller is notified before Commit banks the progress that reached the target.
			controller.ie.OnMissionComplete();
			Commit();
		}
		public virtual void OnMore() {
		}
		public virtual void OnStore() {
		}
		private void FinishComplete() {
			Commit();
		}
		public virtual void OnWheel() {
		}
		public virtual void OnRent() {
		}
		public virtual void OnScore(int amount) {
			switch ((kind)) {
			case Mission.Kind.SCORE:
				AddProgress(amount);
				break;
			default:
				break;
			}
		}
		public virtual int GetIndex() {
			return index;
		}
		public virtual void OnCapture() {
		}
		/// <summary>
		/// Hooks run only on a real change, so repeated COMPLETE calls notify the controller once.
		/// </summary>
		protected virtual void SetStatus(Mission.Status newStatus) {
			if ((status) != newStatus) {
				status = newStatus;
				switch ((status)) {
				case Mission.Status.NORMAL:
					OnNormal();
					break;
				case Mission.Status.COMPLETE:
					OnComplete();
					break;
				default:
					break;
				}
			}
		}
		public virtual void OnMenu() {
		}
		public virtual void OnPromotion() {
		}
		public virtual void OnBoost(int amount) {
		}
		/// <summary>
		/// Load runs in the constructor, so the controller and index must be set first.
		/// </summary>
		public Mission(Controller controller, int index) {
			this.controller = controller;
			this.index = index;
			Load();
		}
		private void FinishNormal() {
			// Reset clears the run so that a failed game-limited mission starts over. Otherwise
			// the progress is banked.
			if (failed) {
				Reset();
			} else {
				Commit();
			}
		}
		public virtual void OnRevive() {
		}
		public virtual void OnFinish() {
			// Only the listed controller states count as the end of a play.
			switch (controller.il) {
			case Controller.e.LOSE:
			case Controller.e.GAME:
			case Controller.e.REVIVE:
			case Controller.e.PROMOTION:
				switch ((status)) {
				case Mission.Status.NORMAL:
					values.plays +=  1;
					values.attempts +=  1;
					// The delayed FinishNormal reads failed after this method has set it below.
					controller.Sequence(new DG.Tweening.Tween[] { controller.Delay(0.1), controller.Finish(FinishNormal) });
					switch ((behaviour)) {
					case Mission.Behaviour.GAMES:
						// With games 3, the third finish makes plays 3, which marks the mission
						// failed. The later FinishNormal then resets start, progress and plays.
						if ((values.plays >= values.games)) {
							failed = true;
							Commit();
						}
						break;
					default:
						break;
					}
					// Persists the updated plays and attempts, while progress is still uncommitted
					// here.
					Save();
					break;
				case Mission.Status.COMPLETE:
					controller.Sequence(new DG.Tweening.Tween[] { controller.Delay(0.1), controller.Finish(FinishComplete) });
					break;
				default:
					break;
				}
				break;
			default:
				break;
			}
		}
		protected virtual void Save() {
			// Writes the flag that makes Generate skip this index from now on.
			Storage.SetInt(string.Format("missions.{0}", index), 1);
			Storage.SetInt(string.Format("missions.{0}.behaviour", index), ((int)(behaviour)));
			Storage.SetInt(string.Format("missions.{0}.state", index), ((int)(status)));
			Storage.SetInt(string.Format("missions.{0}.type", index), ((int)(kind)));
			Storage.SetInt(string.Format("missions.{0}.values.complete", index), values.complete);
			Storage.SetInt(string.Format("missions.{0}.values.start", index), values.start);
			Storage.SetInt(string.Format("missions.{0}.values.games", index), values.games);
			Storage.SetInt(string.Format("missions.{0}.values.plays", index), values.plays);
			Storage.SetInt(string.Format("missions.{0}.values.attempts", index), values.attempts);
			Storage.SetInt(string.Format("missions.{0}.values.currency", index), values.currency);
			Storage.Save();
		}
		public virtual string GetDescription() {
			int target = values.complete;
			int games = values.games;
			// With games 3 and plays 1, the description reads "(2 GAMES LEFT)".
			int gamesLeft = values.games - values.plays;
			switch ((kind)) {
			case Mission.Kind.GAMES:
				return string.Format("PLAY {0} GAMES", target);
			case Mission.Kind.CURRENCY:
				switch ((behaviour)) {
				case Mission.Behaviour.GAMES:
					// The full allowance is shown before the first play, after a failure or once
					// complete.
					if (failed || (status) == Mission.Status.COMPLETE || values.plays == 0) {
						return string.Format("COLLECT {0} GEMS IN {1} GAME{2}", target, games, games != 1 ? "S" : string.Empty);
					} else {
						return string.Format("COLLECT {0} GEMS ({1} GAME{2} LEFT)", target, gamesLeft, (gamesLeft != 1) ? "S" : string.Empty);
					}

				case Mission.Behaviour.PROGRESSIVE:
					return string.Format("COLLECT {0} GEMS", target);
				}
				break;
			case Mission.Kind.SCORE:
				switch ((behaviour)) {
				case Mission.Behaviour.GAMES:
					if (failed || (status) == Mission.Status.COMPLETE || values.plays == 0) {
						return string.Format("GET {0} POINTS IN {1} GAME{2}", target, games, games != 1 ? "S" : string.Empty);
					} else {
						return string.Format("GET {0} POINTS ({1} GAME{2} LEFT)", target, gamesLeft, (gamesLeft != 1) ? "S" : string.Empty);
					}

				case Mission.Behaviour.PROGRESSIVE:
					return string.Format("GET {0} POINTS", target);
				}
				break;
			}
			// Reached for a kind or behaviour without a wording.
			return string.Empty;
		}
		public virtual void OnCurrency(int amount) {
			switch ((kind)) {
			case Mission.Kind.CURRENCY:
				AddProgress(amount);
				break;
			default:
				break;
			}
		}
		/// <summary>
		/// Progress counts only while NORMAL. For example, with start 20, complete 30 and amount
		/// 12, the total of 32 switches the status to COMPLETE.
		/// </summary>
		protected virtual void AddProgress(int amount) {
			switch ((status)) {
			case Mission.Status.NORMAL:
				values.progress +=  amount;
				if ((values.start + values.progress >= values.complete)) {
					SetStatus((Mission.Status.COMPLETE));
				}
				break;
			case Mission.Status.COMPLETE:
				break;
			default:
				break;
			}
		}
		public virtual void OnJump(int amount) {
		}
		public virtual void __nf4919469bc3975703c1f12f8(int amount) {
		}
		public virtual void __n476a7f45ff53e73a4918766f() {
		}
		public virtual void __nad5b4e27f3df02fc71c25bcd() {
		}
		public virtual void __n63921aef89d9a27e7060b544(int amount) {
		}
		public virtual void __n94ad69a11c5151ee3dc5bc42() {
		}
		protected virtual void Commit() {
			// Folds the current progress into the saved start, so that it survives the save.
			values.start +=  values.progress;
			values.progress = 0;
			Save();
		}
		protected virtual void Reset() {
			// Attempts are kept, so they count every try across resets.
			failed = false;
			values.start = 0;
			values.progress = 0;
			values.plays = 0;
			Save();
		}
    }
}
