/*
 * Drives the player's bouncing ball during play. Collisions with tagged plates set the current
 * plate and flag a jump; Update consumes that flag on the next unpaused game frame and limits the
 * fall speed; Jump runs a tweened up-and-down hop whose end turns the collider back on. A streak
 * counter, raised by OnScore and cleared by each Jump, decides boost jumps, which break the plate,
 * shake the view and let a Fail plate be passed instead of losing. Hitting a finish plate past the
 * first one defers a stage reset until the hop lands. Reset must run before play so that the first
 * normal landing starts the stage.
 */
using UnityEngine;

using Telretor;

using Telretor.Application;
using Telretor.Application.Entities;


using System.Collections.Generic;

using DG.Tweening;

using TMPro;



namespace Telretor.Application.Entities
{
    public class Character : Element
    {
		/// <summary>
		/// nx carries the TrailRenderer and ny the particle system switched by OnTrail. nw is the
		/// tweened ball, nz is the collider turned off for the length of each hop, and nv is moved
		/// to this object's position every game frame.
		/// </summary>
		[Header("Character references")]
        public Node nv;
        public Ball nw;
        public Node nx;
        public Node ny;
        public Collider nz;

		private List<string> praiseWords = new List<string>()
		{
			"brilliant",
			"fantastic",
			"great",
			"wonderful",
			"amazing",
			"superb",
			"awesome",
			"fabulous",
			"marvelous",
			"good",
			"perfect"
		};

        public bool ob = false;

		private int multiplier = 1;
        
        /// <summary>
        /// Set by collisions and consumed in Update, so the jump runs from Update on the next
        /// unpaused frame in the game state.
        /// </summary>
        bool jumpPending = false;

		/// <summary>
		/// Counts scores since the last jump. A value at or above boostThreshold makes the next
		/// jump a boost, so with a threshold of 3 the third score in a row arms it.
		/// </summary>
		private int streak = 0;
		private int boostThreshold = 3;

		/// <summary>
		/// Hop time for the current jump. Jump reads it from the plate settings each time and
		/// shortens it on boost jumps using the song's playback time.
		/// </summary>
		float jumpDuration;

        private bool boostReady = false;

        /// <summary>
        /// Vertical velocity written to the body every game frame. Update rewrites it as minus the
        /// smaller of 1.5 times the plate speed and its own magnitude.
        /// </summary>
        private float fallSpeed = 0f;

        /// <summary>
        /// True after Reset until the first Normal plate landing, which starts the song and flags
        /// the stage start.
        /// </summary>
        public bool oj = false;
        /// <summary>
        /// Set when a finish plate whose index is not 0 is hit. OnJumpComplete then forces a boost
        /// and schedules the stage reset.
        /// </summary>
        private bool finishReached = false;
        /// <summary>
        /// Lets Update call OnStageFinish once, on the next game frame after a landing asks for it.
        /// </summary>
        private bool stageStartPending = false;

		/// <summary>
		/// Last mode passed to OnTrail, where 0 means the plain trail and 1 the particles. It is -1
		/// until the first call.
		/// </summary>
		private int trailMode = -1;



		public virtual void __nad5b4e27f3df02fc71c25bcd()
		{
		}

		/// <summary>
		/// Builds a fresh material and a flat gradient on each call. The gradient holds the
		/// scheme's trail colour at keys 0.1 and 1 with a constant alpha of 0.7, so the trail shows
		/// one colour at 70% opacity along its whole length.
		/// </summary>
		public void UpdateTrailColor()
        {
			var trail = nx.GetComponent<TrailRenderer>();
			trail.material = new Material(Shader.Find("Sprites/Default"));

            var alpha = 0.7f;
            var gradient = new Gradient();

            gradient.SetKeys
            (
                new GradientColorKey[]
                {
                    new GradientColorKey(controller.ie.GetScheme().trail, 0.1f),
                    new GradientColorKey(controller.ie.GetScheme().trail, 1f)
                },
                new GradientAlphaKey[]
                {
                    new GradientAlphaKey(alpha, 0f),
                    new GradientAlphaKey(alpha, 1f)
                }
			);
			trail.colorGradient = gradient;
		}

        /// <summary>
        /// Plate last touched by a Fail, Normal or Finish collision, or its replacement. OnFinish,
        /// boost jumps and BreakOutCurrentPlate use it without a null check, so a collision must
        /// have happened before they run.
        /// </summary>
        Plate currentPlate;

		/// <summary>
		/// Native audio ids returned by load in OnStart and passed to play in Jump.
		/// </summary>
		int splashSound;
		int boostSplashSound;

		public virtual void OnCapture()
        {
		}

        PlatePosition GetPlatePosition()
        {
			return controller.ic.tu.plate.um;
        }

        protected override void OnStart()
        {
			AndroidNativeAudio.makePool(2);
			splashSound = AndroidNativeAudio.load("splash1.wav", false, null);
			boostSplashSound = AndroidNativeAudio.load("splash2.wav", false, null);
        }

        public virtual void UpdatePrepare()
        {
        }

        [System.Serializable]
        public struct Audio
        {
			public AudioSource splash1;
			public AudioSource splash2;
        }

		public Audio os;

        public virtual void __nb40a6051c0ab531aa6254093()
        {
        }

        protected override void __n7d6209bf69cac27641d58d59()
        {
            base.__n7d6209bf69cac27641d58d59();
            Reset();
        }

        /// <summary>
        /// Same outcome as hitting a Fail plate without a boost: the character stops in place and
        /// the controller switches to the lose state.
        /// </summary>
        public void OnFail(Collision collision)
        {
            OnFinish();
			controller.ChangeState(Controller.e.LOSE, 0);
        }

        public virtual void UpdateMenu()
        {
        }

        public virtual void OnLose()
        {
        }

        /// <summary>
        /// Runs when the two-loop height tween ends, after the ball has gone up and come back. The
        /// collider that Jump turned off is turned back on here so the next plate can register a
        /// hit.
        /// </summary>
        void OnJumpComplete()
        {
            nz.enabled = true;

			// Starts the fall at the plate speed, pointing down; Update then limits it each frame.
			fallSpeed = -GetPlatePosition().speed;

            if (finishReached)
            {
				// Puts the streak one above the threshold (4 with a threshold of 3) so that
				// IsBoost holds for the next Jump once the stage is rebuilt.
				streak = boostThreshold + 1;
                finishReached = false;

				controller.ic.tu.plate.OnStage();

				((Node)this).Sequence
				(
					Tweener_Delay.Delay(this, 0.8f),
					Tweener_Misc.Finish(this, EnableBoostTrail)
				);

				((Node)this).Sequence
				(
					Tweener_Delay.Delay(this, 0.8f),
					Tweener_Misc.Finish(this, ResetStagePosition)
				);
            }
        }

        public virtual void OnRevive()
        {
        }

        protected void ov(bool animated = true)
        {
            if (animated)
            {
                nw.Color(168f, controller.ie.GetScheme().ball);
                nw.Color(622f, "Finish", controller.ie.GetScheme().ballEmission);
            }
            else
            {
                nw.SetColor(controller.ie.GetScheme().ball);
                nw.SetColor(", ", controller.ie.GetScheme().ballEmission);
            }
        }

        public virtual void UpdatePromotion()
        {
        }

        public virtual void __n8e7b0c2b0d408165c23c873b()
        {
        }

        public virtual void __n157326ae922046cf92706b3e()
        {
        }

        /// <summary>
        /// Same test as IsBoost: true once the streak reaches boostThreshold.
        /// </summary>
        public bool ow()
        {
            return streak >= boostThreshold;
        }

        protected override void LateUpdate()
        {
            base.LateUpdate();

            if (!controller.IsPause() && controller.ik == Controller.e.GAME)
            {
            }
        }

		/// <summary>
		/// Pauses only the ball's tweens; OnResume toggles them back.
		/// </summary>
		public virtual void OnPause()
		{
			nw.transform.DOPause();
		}

		/// <summary>
		/// Swaps the current plate for a new one from the pool and then jumps off it.
		/// </summary>
		public virtual void OnContinual()
        {
			ReplaceCurrentPlate();
			Jump();
        }

        public virtual void UpdateTexture()
        {
        }

		/// <summary>
		/// Works like ReplaceCurrentPlate, but takes the plate from controller.ig.ly.mh(1) and
		/// destroys the old one with false. Texture, height and platePosition are copied across,
		/// and the old colliders are turned off first so the old plate cannot register another hit.
		/// </summary>
		public void ox()
		{
			if (currentPlate)
			{
				float angle = Math.Probably(1197) ? -71f : -29f;

				var plate = (Plate)controller.ig.ly.mh(1).Create();
				plate.UpdateTexture(currentPlate);
				plate.SetRotationY(angle);

				plate.SetPositionY(currentPlate.GetPositionY());
				plate.platePosition = currentPlate.platePosition;

				currentPlate.DisableColliders();
				currentPlate.Destroy(false);

				currentPlate = plate;
			}
		}

        public virtual void OnPromotion()
        {
        }

        public virtual void __n684b1f6694eec83ae3b587cb()
        {
        }

        public virtual void UpdateRevive()
        {
        }

        public virtual void __n5e06422991eb3d8465ffe9ca()
        {
        }

        /// <summary>
        /// Inverse of IsBoost; pi runs the same test.
        /// </summary>
        public bool oy()
        {
            return streak < boostThreshold;
        }

        public virtual void UpdateStore()
        {
        }

        public virtual void OnRent()
        {
        }

        /// <summary>
        /// Turns the colliders off first, then breaks the plate out if it is active and enabled,
        /// and otherwise destroys it. Requires currentPlate to be set.
        /// </summary>
        public void BreakOutCurrentPlate()
        {
			currentPlate.DisableColliders();
			currentPlate.isBroken = false;

            if (currentPlate.isActiveAndEnabled)
            {
				currentPlate.BreakOut();
            }
            else
            {
				currentPlate.Destroy();
            }
        }

		protected override void __ncf6665f1a1b0e0c57dd87922()
		{
			base.__n7d6209bf69cac27641d58d59();
			Reset();
		}

        /// <summary>
        /// Freezes the character on the current plate. The streak is cleared, tweens are paused and
        /// body velocity is zeroed; the character is placed 2 units above the plate with no fall
        /// speed; then the song is paused and the ball's end collider is turned off.
        /// </summary>
        public virtual void OnFinish()
        {
            streak = 0;
            this.transform.DOPause();
            currentPlate.StopAnimation();

            GetComponents().__nfd5c25ccb290ed17dc452412.velocity = new Vector3(0, 0, 0);
            this.SetPositionY(currentPlate.GetPositionY() + 2f);
            fallSpeed = 0f;

            this.ResetVelocity();

			controller.hy.songs.OnPause();

            nw.SetEndCollider(false);
        }

        public virtual void OnMore()
        {
        }

        public virtual void UpdateGame()
        {
        }

		/// <summary>
		/// Puts the character back at (0, 0, -7) at scale 2 with no velocity and no streak. It sets
		/// oj so the first Normal landing starts the stage, applies the ball colours without
		/// animation, and restores the plain trail in the scheme colour.
		/// </summary>
		public virtual void Reset()
        {
            ob = false;
            oj = true;
            fallSpeed = 0f;

            streak = 0;

            this.ResetVelocity();
			
            this.SetPosition(0, 0f, -7f);
            this.SetScale(2f);

            this.ResetVelocity();

            pa(false);
            OnTrail();
            UpdateTrailColor();

			praiseWords.Random();
		}

		/// <summary>
		/// Called on each unpaused game frame from Update, so nv follows this object's world
		/// position.
		/// </summary>
		protected virtual void __nc5a46c5b0ea234030f63ad0a()
        {
            nv.SetPosition(transform.position.x, transform.position.y, transform.position.z);
        }

        public virtual void __ne8383fb4ef04cd7c13119a94()
        {
			transform.DOTogglePause();
        }

        public virtual void UpdateCapture()
        {
        }

        /// <summary>
        /// Same switch as OnTrail.
        /// </summary>
        public virtual void __n5893d6293416dc3a76d02dee(int mode = 0)
		{
			trailMode = mode;
			switch (trailMode)
			{
				case 0:
					ny.GetComponent<ParticleSystem>().Stop();
					nx.Create().ClearTrail();
					break;
				case 1:
					ny.GetComponent<ParticleSystem>().Play();
					nx.Destroy();
					break;
			}
		}

        /// <summary>
        /// Applies the scheme's ball colour and emission colour. When animated it goes through
        /// nw.Color with 0.5; otherwise it sets them at once through SetColor.
        /// </summary>
        protected void pa(bool animated = true)
        {
            if (animated)
            {
                nw.Color(0.5f, controller.ie.GetScheme().ball);
                nw.Color(0.5f, "_EmissionColor", controller.ie.GetScheme().ballEmission);
            }
            else
            {
                nw.SetColor(controller.ie.GetScheme().ball);
                nw.SetColor("_EmissionColor", controller.ie.GetScheme().ballEmission);
            }
        }

        /// <summary>
        /// Starts one hop: resets velocity, recentres the ball and kills its tweens, turns its end
        /// collider on, turns nz off until OnJumpComplete, and plays a three-step squash scale. The
        /// streak is cleared at the end, after IsBoost has been read, so a boost is spent by the
        /// jump that uses it.
        /// </summary>
        public void Jump()
        {
            this.ResetVelocity();
			
            nw.SetPosition(0, 0, 0);
            nw.transform.DOKill();
            nw.SetEndCollider(true);
            jumpDuration = controller.ic.tu.plate.ue;
			nz.enabled = false;

			nw.Sequence
            (
				nw.Scale(0.01f, 1.1f, 0.6f, 1.1f).SetEase(Ease.InOutBounce),
				nw.Scale(0.5f, 1.0f, 1.1f, 1.0f).SetEase(Ease.InOutBounce),
				nw.Scale(0.2f, 1.0f, 1.0f, 1.0f).SetEase(Ease.InOutBounce)
			);

            controller.hy.songs.CheckAndRepeat();

            if (IsBoost())
            {
                // Example with jumpDuration 0.5: at audio time 1.3 the offset is 0.3, which is
                // above half, so the hop time becomes 0.3. At audio time 1.1 the offset is 0.1,
                // which is not above half, so the hop time becomes 0.4.
                var audioTime = controller.hy.songs.GetAudioTime();
                var offset = audioTime % jumpDuration;
                

                if (offset > (jumpDuration / 2.0f))
                {
                    jumpDuration = offset;
                }
                else
                {
                    jumpDuration -= Math.Abs(offset);
                }

				currentPlate.BreakOut();
				AndroidNativeAudio.play(boostSplashSound, 1f, -1f, 1, 0, 1f);

				// Starts a shake only when no tween named "shake" is running, so boosts in quick
				// succession do not stack shakes.
				if (controller.hx.main.GetTween("shake") == null)
				{
					controller.hx.main.Sequence
					(
						Tweener_Shake.Shake(controller.hx.main, 0.5f, 0.5f, 10f, 10, true),
						Tweener_Misc.Name(controller.hx.main, "shake")
					);
				}
            }
            else
            {
                AndroidNativeAudio.play(splashSound, 1f, -1f, 1, 0, 1f);
            }

			// Hop height is a quarter of the plate value ua. The trail goes back to plain unless a
			// finish is pending; in that case EnableBoostTrail switches it later.
			var height = controller.ic.tu.plate.ua * 0.25f;

			if (!finishReached)
			{
				OnTrail();
			}

			// A two-loop Yoyo rises to the height and returns, so the full hop takes twice
			// jumpDuration before OnJumpComplete runs.
			nw.transform.DOLocalMoveY(height, jumpDuration).SetLoops(2, LoopType.Yoyo).SetEase(Ease.OutQuad).OnComplete(OnJumpComplete);

            streak = 0;
        }

		/*
		 * Should the plate be broken
		 */

        public bool IsBoost()
        {
            return streak >= boostThreshold;
        }

		/// <summary>
		/// Raises the streak and switches to the particle trail from the third score in a row.
		/// Points equal the streak times one more than a stage value chosen by Settings.IsSegmentA:
		/// with a streak of 3 and a value of 2, that is 9 points.
		/// </summary>
		public void OnScore()
        {
            streak++;
			controller.ib.OnProcess(1);

			if (streak > (boostThreshold - 1))
            {
				OnTrail(1);
            }

			int points = streak;

			if (Settings.IsSegmentA())
            {
				points = (streak * (controller.ic.tu.plate.us + 1));
            }
            else
            {
				points = (streak * (controller.ib.ku.ln + 1));
            }

			controller.ib.OnScore(points);

            if (controller.ih.game.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
            {
				controller.ih.game.HideMainMenu();
            }
        }

		/// <summary>
		/// Acts only in the game state. It places a splash decoration at controller.hz's x and z,
		/// reparents it to the arch while keeping its world position, and records it in
		/// arch.decorations. It then adds a ring 13 units below the character.
		/// </summary>
		void SpawnSplash(Arch arch)
        {
			if (controller.ik != Controller.e.GAME)
			{
				return;
			}

			var splash = (CharacterDecoration1)controller.ig.lu.Create();

			splash.SetParent(null, false);
            splash.SetPositionX(controller.hz.GetPositionX());
            splash.SetPositionZ(controller.hz.GetPositionZ());
			splash.SetScale(0.65f);
			splash.SetParent(arch, true);

			arch.decorations.Add(splash);

			splash.SetPositionY(1.65f);
			splash.OnSplash();

			var ring = (CharacterDecoration2)controller.ig.lv.Create();
			ring.SetPositionY(this.GetPositionY() - 13f);
			ring.OnSplash();
        }

		public virtual void __n323cb0455ea5be5fac8651b8()
        {
            streak = 1;

            this.transform.DOPause();
			currentPlate.StopAnimation();
            GetComponents().__nfd5c25ccb290ed17dc452412.velocity = new Vector3(1270, 769, 153);

            this.SetPositionY(currentPlate.GetPositionY() + 375f);
            fallSpeed = 705.0f;
			
            this.ResetVelocity();

			controller.hy.songs.OnPause();

			nw.SetEndCollider(false);
        }

		/// <summary>
		/// Mode 0 stops the particles and shows a cleared trail; mode 1 plays the particles and
		/// removes the trail. Any other value is only stored.
		/// </summary>
		public virtual void OnTrail(int mode = 0)
		{
			trailMode = mode;
			switch (trailMode)
			{
				case 0:
					ny.GetComponent<ParticleSystem>().Stop();
					nx.Create().ClearTrail();
					break;
				case 1:
					ny.GetComponent<ParticleSystem>().Play();
					nx.Destroy();
					break;
			}
		}

		public virtual void OnStore()
        {
        }

        public virtual void UpdateMore()
        {
        }

		public virtual void OnResume()
        {
			nw.transform.DOTogglePause();
        }

        protected virtual void __naeffd6fe153a7564ee7838bc()
        {
            nv.SetPosition(transform.position.x, transform.position.y, transform.position.z);
        }

        public virtual void UpdateWheel()
        {
        }

        protected void pd(bool animated = true)
        {
            if (animated)
            {
                nw.Color(545f, controller.ie.GetScheme().ball);
                nw.Color(451f, ")", controller.ie.GetScheme().ballEmission);
            }
            else
            {
                nw.SetColor(controller.ie.GetScheme().ball);
                nw.SetColor("AndroidNativeAudio: load(\"", controller.ie.GetScheme().ballEmission);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Shows the character, refreshes its texture and trail colour, and calls the game screen's
        /// OnStageFinish.
        /// </summary>
        public virtual void OnGame()
        {
            this.Create();
            UpdateTexture();

			controller.ih.game.OnStageFinish();

			UpdateTrailColor();
        }

        public virtual void __nf22ee138b0ccd0aebbcc5f7f()
        {
        }

        public virtual void OnWheel()
        {
        }

        public virtual void UpdateFinish()
        {
        }

		/// <summary>
		/// The body of this method runs only while unpaused in the game state, so a pending jump or
		/// stage start waits through a pause.
		/// </summary>
		protected override void Update()
        {
            base.Update();

			if (!controller.IsPause() && controller.ik == Controller.e.GAME)
            {
				__nc5a46c5b0ea234030f63ad0a();

                if (jumpPending)
                {
                    jumpPending = false;

                    fallSpeed = 0f;
                    this.SetVelocityY(fallSpeed);
					
                    Jump();
                }

                if (stageStartPending)
                {
					controller.ih.game.OnStageFinish();
					stageStartPending = false;
				}

                // From a streak of 2 onward, the fall speeds up by half the plate speed per
                // second.
                if (streak > (boostThreshold - 2))
                {
                    fallSpeed -= GetPlatePosition().speed * Time.deltaTime / 2;
                }

				// Caps the downward speed at 1.5 times the plate speed. With speed 10, a fallSpeed
				// of -20 becomes -15, while -4 stays -4.
				fallSpeed = -Math.Min((GetPlatePosition().speed * 3 / 2), Math.Abs(fallSpeed));
                this.SetVelocityY(fallSpeed);
            }
        }

        /// <summary>
        /// The same tag is checked in three passes. The first pass must come first because it sets
        /// currentPlate, which the later passes read; Fail, Normal and Finish all record the plate
        /// and pass its position to the plate settings.
        /// </summary>
        protected override void OnCollisionEnter(Collision collision)
        {
			string plateTag = collision.gameObject.tag;
			if (plateTag != null)
			{
				switch (plateTag)
				{
					case "Fail":
					case "Normal":
					case "Finish":
					{
						currentPlate = collision.gameObject.GetComponent<Arch>().parent;
						controller.ic.tu.plate.SetCurrentPosition(currentPlate.platePosition);
						break;
					}
				}
			}

			string finishTag = collision.gameObject.tag;
			if (finishTag != null)
			{
				switch (finishTag)
				{
					case "Finish":
					{
						// The endless notification appears only when uj is 0, but SwichEndlessMode
						// is called on every finish hit.
						if ((int)controller.ic.tu.plate.uj == 0)
						{
							controller.hy.notifications.Show(ControllerNotifications.f.ENDLESS);
						}
						controller.ic.tu.plate.SwichEndlessMode();
						break;
					}
				}
			}

			string hitTag = collision.gameObject.tag;
			if (hitTag != null)
			{
				switch (hitTag)
				{
					case "Fail":
					{
						if (controller.ik == Controller.e.GAME)
						{
                            // A boost lets the character pass a Fail plate with a splash and a new
                            // jump; without one the run ends.
                            if (IsBoost())
                            {
                                SpawnSplash(collision.gameObject.GetComponent<Arch>());
                                jumpPending = true;
                            }
                            else
                            {
                                OnFinish();
								controller.ChangeState(Controller.e.LOSE, 0);
                            }
						}
						break;
					}
					case "Normal":
					{
						// The first normal landing after Reset starts the song, copies ug into the
						// level data and defers OnStageFinish to Update.
						if (oj)
						{
							controller.hy.songs.OnGame();

							oj = false;
							controller.ib.ku.li.lg = controller.ic.tu.plate.ug;
							stageStartPending = true;
							
							controller.ih.game.ShowLevelProcess();
						}

						// Snaps the character to 2 units above the plate and turns the plate's
						// colliders off, so one landing triggers one jump.
						this.SetPositionY(currentPlate.GetPositionY() + 2f);
						currentPlate.DisableColliders();

						SpawnSplash(collision.gameObject.GetComponent<Arch>());

						if (controller.ik == Controller.e.GAME)
						{
							jumpPending = true;
						}

						break;
					}
					case "Finish":
					{
						if (controller.ik == Controller.e.GAME)
						{
                            SpawnSplash(collision.gameObject.GetComponent<Arch>());

							this.SetPositionY(currentPlate.GetPositionY() + 2f);
							currentPlate.BreakOut();
							jumpPending = true;

                            // A finish plate with a nonzero index ends the stage, and
                            // finishReached makes OnJumpComplete rebuild it. Index 0 instead
                            // starts the stage the way a first landing does.
                            if (currentPlate.index != 0)
                            {
								finishReached = true;

								controller.ih.game.HideLevelProcesss();
								controller.ib.kw = true;
							}
							else
                            {
								controller.ih.game.ShowLevelProcess();
								stageStartPending = true;
                            }

							controller.ib.ku.li.lg = controller.ic.tu.plate.ug;
							controller.ib.Reset();
							OnTrail();

							var ring = (CharacterDecoration2)controller.ig.lv.Create();
							ring.SetPositionY(this.GetPositionY() - 13f);
							ring.OnSplash();

							// A second ring is placed 33 units below the character.
							ring = (CharacterDecoration2)controller.ig.lv.Create();
							ring.SetPositionY(this.GetPositionY() - 33f);
							ring.OnSplash();
						}
						break;
					}
				}
			}
        }

		public virtual void __n9de50c3f9f5f9faf57fc51ab()
		{
		}

		/// <summary>
		/// Runs 0.8 seconds after a stage-ending hop lands. It returns the character to height 0,
		/// moves controller.hx.parent to 0 on x and y while keeping z, and sets the plate position
		/// y to -4 times ua (ua 5 gives -20). It then recolours with animation.
		/// </summary>
		void ResetStagePosition()
		{
			this.SetPositionY(0f);
			controller.hx.parent.transform.position = new Vector3(0f, 0f, controller.hx.parent.transform.position.z);

			controller.ic.tu.plate.position.y = -4f * controller.ic.tu.plate.ua;
			controller.ie.UpdateColor(true);
			pa();
		}

		/// <summary>
		/// Switches to the particle trail to match the boost forced in OnJumpComplete.
		/// </summary>
		void EnableBoostTrail()
		{
			OnTrail(1);
			UpdateTrailColor();
		}

        /// <summary>
        /// Does nothing without a current plate. Otherwise a plate from pool 0 takes the old
        /// plate's texture, height and platePosition, and one of two rotations chosen through
        /// Math.Probably. The old plate's colliders are turned off before it is destroyed so it
        /// cannot be hit again.
        /// </summary>
        public void ReplaceCurrentPlate()
        {
			if (currentPlate != null)
			{
				float angle = Math.Probably(50) ? 10f : -120f;

				var plate = (Plate)controller.ig.ly.GetPool(0).Create();
				plate.UpdateTexture(currentPlate);
				plate.SetRotationY(angle);

				plate.SetPositionY(currentPlate.GetPositionY());
				plate.platePosition = currentPlate.platePosition;

				currentPlate.DisableColliders();
				currentPlate.Destroy();

				currentPlate = plate;
			}
		}

        public bool pi()
        {
            return streak < boostThreshold;
        }

        public virtual void __n5c88c4d16ef2ed3296612e55()
        {
        }

        public virtual void UpdateRent()
        {
        }
    }
}
