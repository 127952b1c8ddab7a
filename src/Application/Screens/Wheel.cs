/*
 * Runs a spin-the-wheel screen with a one-hour cooldown stored under "wheel.time". CustomShow
 * animates the shadow, card, title and close button in, then reads the stored time to pick a
 * layout: the free-spin button with the wheel at y 50, or the ad-spin button, image and wheel at y
 * 100. A spin from either button, or from a granted ad, hides the controls and hands the result to
 * onSpinResult. onSpinResult shows the reward, then moves the wheel to y 100 and brings the
 * ad-spin button back through showAfterSpin. Hiding the controls saves a new cooldown once the
 * image finishes fading out.
 */
namespace Telretor.Application.Screens {
    using Telretor.Platform;
    using Telretor.Entities;
    using Telretor.Application.Misc;
    using Telretor.Application.Popups;
    using System;
    using Telretor.Config;
    using Telretor.Config.Parsers;

    using Tween = DG.Tweening.Tween;
    using Ease = DG.Tweening.Ease;
    using TweenCallback = DG.Tweening.TweenCallback;
    using TweenSettings = DG.Tweening.TweenSettingsExtensions;
	public class Wheel : Screen {
		[UnityEngine.Header("Wheel references")]
		public Wheel.Buttons buttons;
		public Wheel.Texts texts;
		[UnityEngine.Header("Wheel references")]
		public Node shadow;
		public Node card;
		public Node image;
		[UnityEngine.Header("Wheel references")]
		public DisplayWheel wheel;
		[Serializable]
		public struct Buttons {
			public Telretor.Entities.Button close;
			public Telretor.Entities.Button action1;
			public Telretor.Entities.Button action2;
		}

		[Serializable]
		public struct Texts {
			public Telretor.Entities.Text title;
		}

		/// <summary>
		/// Ad callback for both ad buttons. On true it spins exactly as OnAction1 does. On false it
		/// shakes action2 horizontally by +10, -20, +20 and -10 (0.1 s each), so the button ends
		/// where it started at a net offset of 0, and then closes the screen.
		/// </summary>
		private void check(bool isComplete)  {
				if(isComplete) {
						this.hideControls();
						this.wheel.OnAction(new System.Action<DisplayWheel.SoundState,int>(this.onSpinResult));
						}
				else  {
						((Tweener)this.buttons.action2).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Move.MoveBy(this.buttons.action2, 0.1, 10.0, 0.0), Ease.InSine),
								TweenSettings.SetEase(Tweener_Move.MoveBy(this.buttons.action2, 0.1, -20.0, 0.0), Ease.InSine),
								TweenSettings.SetEase(Tweener_Move.MoveBy(this.buttons.action2, 0.1, 20.0, 0.0), Ease.InSine),
								TweenSettings.SetEase(Tweener_Move.MoveBy(this.buttons.action2, 0.1, -10.0, 0.0), Ease.InSine),
								Tweener_Misc.Finish(this.buttons.action2, new TweenCallback(this.closeScreen))});
						}
				}
		private void hideImage( )  {
				this.image.Destroy(true);
				}
		public override void OnShow( )  {
				base.OnShow();
				}
		/// <summary>
		/// Runs as the finish callback of the image fade-out started in hideControls, so the
		/// cooldown is stored only after that tween completes.
		/// </summary>
		private void startCooldown( )  {
			this.image.Destroy(true);
			// Stores now plus one hour, in the same units as Times.Now(). CustomShow compares
			// against this value, so the free-spin layout returns only once an hour has passed.
			Storage.SetInt("wheel.time", Times.Now() + Times.Hours(1));
			Storage.Save();
			}
		/// <summary>
		/// Builds the whole entrance in one call. The close button ends at (110, -155), after 90 -
		/// 245, and becomes clickable only when its tween finishes, through enableClose.
		/// </summary>
		public override bool CustomShow( )  {
				base.Create(true);
				this.shadow.Create(true);
				// Starts at zero alpha so the 0.2 s fade goes from invisible to full. The fade's
				// finish callback then calls OnShow.
				Node_Color.SetFade(this.shadow, 0.0);
				((Tweener)this.shadow).Sequence(new Tween[]{Tweener_Color.Fade(this.shadow, 0.2, 1.0), Tweener_Misc.Finish(this.shadow, new TweenCallback(this.onShadowShown))});
				this.card.Create(true);
				// Card drops from y 400 to an absolute y of 90 with an elastic ease over 0.6 s.
				Node_Position.SetPosition(this.card, 0.0, 400.0);
				((Tweener)this.card).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Move.Move(this.card, 0.6, 0.0, 90.0, 0.0), Ease.OutElastic, 0f, 0.6f)});
				((Node)this.texts.title).Create(true);
				// Title is placed at y 90 and moved by -245, ending at y -155.
				Node_Position.SetPosition(this.texts.title, 0.0, 90.0);
				((Tweener)this.texts.title).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Move.MoveBy(this.texts.title, 0.6, 0.0, -245.0), Ease.OutElastic, 0f, 0.6f)});
				((Node)this.buttons.close).Create(true);
				Node_Position.SetPosition(this.buttons.close, 110.0, 90.0);
				((Tweener)this.buttons.close).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Move.MoveBy(this.buttons.close, 0.6, 0.0, -245.0), Ease.OutElastic, 0f, 0.6f), Tweener_Misc.Finish(this.buttons.close, new TweenCallback(this.enableClose))});
				// A stored time that is at or before now selects the free-spin layout, with
				// action1 and the wheel at y 50. Otherwise the ad layout shows action2, the image
				// and the wheel at y 100.
				if(Storage.GetInt("wheel.time") - Times.Now() <= 0) {
						((Node)this.buttons.action1).Create(true);
						Node_Color.SetFade(this.buttons.action1, 0.0);
						Node_Position.SetPosition(this.buttons.action1, 0.0, 150.0);
						// Button rises from y 150 to 350 while fading from 0 to 1; both tweens are
						// handed to Spawn together.
						this.buttons.action1.SetInteractions(true);
						((Tweener)this.buttons.action1).Spawn(new Tween[]{((Tweener)this.buttons.action1).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Move.MoveBy(this.buttons.action1, 0.6, 0.0, 200.0), Ease.OutElastic, 0f, 0.6f)}),
								((Tweener)this.buttons.action1).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Color.Fade(this.buttons.action1, 0.6, 1.0), Ease.OutElastic, 0f, 0.6f)})});
						this.wheel.Create(true);
						Node_Position.SetPosition(this.wheel, 0.0, 50.0);
						// Wheel scales from 0 to full size in 0.1 s, in both branches.
						Node_Scale.SetScale(this.wheel, 0.0);
						((Tweener)this.wheel).Sequence(new Tween[]{Tweener_Scale.Scale(this.wheel, 0.1, 1.0)});
						} else  {
						((Node)this.buttons.action2).Create(true);
						Node_Color.SetFade(this.buttons.action2, 0.0);
						Node_Position.SetPosition(this.buttons.action2, 0.0, 150.0);
						this.buttons.action2.SetInteractions(true);
						((Tweener)this.buttons.action2).Spawn(new Tween[]{((Tweener)this.buttons.action2).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Move.MoveBy(this.buttons.action2, 0.6, 0.0, 200.0), Ease.OutElastic, 0f, 0.6f)}),
								((Tweener)this.buttons.action2).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Color.Fade(this.buttons.action2, 0.6, 1.0), Ease.OutElastic, 0f, 0.6f)})});
						// Image rises from y 430 to 530 while fading in, the same entrance that
						// showAfterSpin repeats.
						this.image.Create(true);
						Node_Color.SetFade(this.image, 0.0);
						Node_Position.SetPosition(this.image, 0.0, 430.0);
						((Tweener)this.image).Spawn(new Tween[]{((Tweener)this.image).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Move.MoveBy(this.image, 0.6, 0.0, 100.0), Ease.OutElastic, 0f, 0.6f)}),
								((Tweener)this.image).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Color.Fade(this.image, 0.6, 1.0), Ease.OutElastic, 0f, 0.6f)})});
						this.wheel.Create(true);
						Node_Position.SetPosition(this.wheel, 0.0, 100.0);
						Node_Scale.SetScale(this.wheel, 0.0);
						((Tweener)this.wheel).Sequence(new Tween[]{Tweener_Scale.Scale(this.wheel, 0.1, 1.0)});
						}
				return true;
				}
		/// <summary>
		/// OnBack, OnClose and OnEscape all hide the screen the same way, with exitToNone as the
		/// completion callback.
		/// </summary>
		public virtual void OnBack( )  {
				base.Hide(new System.Action(this.exitToNone));
				}
		public override void CustomOnShow( )  {
				base.OnShow();
				}
		/// <summary>
		/// Passed to Ad.Show as its second callback. Shows the process overlay on true and hides it
		/// on false; showBonusSpinner does the same for the bonus ad.
		/// </summary>
		private void showSpinner(bool isComplete)  {
				if(isComplete) {
						bkk.ii.process.Show(null);
						}
				else  {
						bkk.ii.process.Hide(null);
						}
				}
		private void closeScreen( )  {
			this.OnClose();
			}
		/// <summary>
		/// Currency rewards pass value on to the promotion popup. Ball and plate rewards show a
		/// random unlock of that item type, with an empty callback, so value is unused for them.
		/// Any other state grants nothing but still runs the wheel tween below.
		/// </summary>
		protected virtual void onSpinResult(DisplayWheel.SoundState type, int value)  {
				switch (type)  {
						case DisplayWheel.SoundState.CURRENCY:
							bkk.ii.currency.promotion.Show(value);
							break;
						case DisplayWheel.SoundState.BALL:
							bkk.ii.unlock.random.Show(Item.ItemType.BALL, () => { }, false);
							break;
						case DisplayWheel.SoundState.PLATE:
							bkk.ii.unlock.random.Show(Item.ItemType.PLATE, () => { }, false);
							break;
						}
				((Tweener)this.wheel).Sequence(new Tween[]{Tweener_Delay.Delay(this.wheel, 2.5), TweenSettings.SetEase(Tweener_Move.Move(this.wheel, 0.6, 0.0, 100.0, 0.0), Ease.OutElastic, 0f, 0.6f), Tweener_Misc.Finish(this.wheel, new TweenCallback(this.showAfterSpin))});
				// Re-enabled right away, not after the 2.5 s tween, so the player can close while
				// the reward is showing.
				this.buttons.close.SetInteractions(true);
				}
		/// <summary>
		/// Completion callback for every hide path; switches the controller to NONE with 0.
		/// </summary>
		private void exitToNone( )  {
			bkk.ChangeState(Controller.e.NONE, 0);
			}
		/// <summary>
		/// Same flow as OnAction2 but requests the BONUS ad type, with its own overlay callback.
		/// </summary>
		public virtual void onBonusSpin( )  {
				Telretor.Platform.Ad.Show(Telretor.Platform.Ad.Type.BONUS, new System.Action<bool>(this.check), new System.Action<bool>(this.showBonusSpinner));
				}
		private void showBonusSpinner(bool isComplete)  {
				if(isComplete) {
						bkk.ii.process.Show(null);
						}
				else  {
						bkk.ii.process.Hide(null);
						}
				}
		/// <summary>
		/// Tears down the nodes created during show and spin. OnHideQuick and OnHideKeepWheel
		/// differ only in which nodes get false instead of true.
		/// </summary>
		public override void OnHide( )  {
				base.OnHide();
				this.image.Destroy(true);
				this.wheel.Destroy(true);
				((Node)this.buttons.action1).Destroy(true);
				((Node)this.buttons.action2).Destroy(true);
				}
		public virtual void OnClose( )  {
				base.Hide(new System.Action(this.exitToNone));
				}
		public override bool CustomHide( )  {
				return false;
				}
		/// <summary>
		/// Brings back the ad layout after a spin. Action2's move and fade each wait 0.5 s before
		/// starting.
		/// </summary>
		private void showAfterSpin( )  {
				// The image is recreated only if not visible, so calling this again does not
				// restart its entrance.
				if(!this.image.state.visible)  {
					this.image.Create(true);
					Node_Color.SetFade(this.image, 0.0);
					Node_Position.SetPosition(this.image, 0.0, 430.0);
					((Tweener)this.image).Spawn(new Tween[]{((Tweener)this.image).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Move.MoveBy(this.image, 0.6, 0.0, 100.0), Ease.OutElastic, 0f, 0.6f)}),
							((Tweener)this.image).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Color.Fade(this.image, 0.6, 1.0), Ease.OutElastic, 0f, 0.6f)})});
					}
				((Node)this.buttons.action2).Create(true);
				Node_Color.SetFade(this.buttons.action2, 0.0);
				Node_Position.SetPosition(this.buttons.action2, 0.0, 150.0);
				this.buttons.action2.SetInteractions(true);
				((Tweener)this.buttons.action2).Spawn(new Tween[]{((Tweener)this.buttons.action2).Sequence(new Tween[]{Tweener_Delay.Delay(this.buttons.action2, 0.5), TweenSettings.SetEase(Tweener_Move.MoveBy(this.buttons.action2, 0.6, 0.0, 200.0), Ease.OutElastic, 0f, 0.6f)}),
						((Tweener)this.buttons.action2).Sequence(new Tween[]{Tweener_Delay.Delay(this.buttons.action2, 0.5), TweenSettings.SetEase(Tweener_Color.Fade(this.buttons.action2, 0.6, 1.0), Ease.OutElastic, 0f, 0.6f)})});
				}
		/// <summary>
		/// Returns to the free-spin layout: the wheel moves back to y 50, and the image drops 100
		/// and fades in 0.2 s before hideImage destroys it. Unlike hideControls, this path does not
		/// touch the stored cooldown.
		/// </summary>
		public virtual void OnReset( )  {
				((Tweener)this.wheel).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Move.Move(this.wheel, 0.6, 0.0, 50.0, 0.0), Ease.OutElastic, 0f, 0.6f)});
				((Tweener)this.image).StopTweens(false);
				((Tweener)this.image).Spawn(new Tween[]{((Tweener)this.image).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Move.MoveBy(this.image, 0.2, 0.0, -100.0), Ease.InElastic, 0f, 0.6f), Tweener_Misc.Finish(this.image, new TweenCallback(this.hideImage)), Tweener_Misc.Name(this.image, "animation")}),
						((Tweener)this.image).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Color.Fade(this.image, 0.2, 0.0), Ease.InElastic, 0f, 0.6f), Tweener_Misc.Name(this.image, "animation")})});
				// Disabled before the tweens are stopped, so action2 cannot be pressed while it
				// leaves.
				this.buttons.action2.SetInteractions(false);
				((Tweener)this.buttons.action2).StopTweens(false);
				((Tweener)this.buttons.action2).Spawn(new Tween[]{((Tweener)this.buttons.action2).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Move.MoveBy(this.buttons.action2, 0.2, 0.0, -100.0), Ease.InElastic, 0f, 0.6f)}),
						((Tweener)this.buttons.action2).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Color.Fade(this.buttons.action2, 0.2, 0.0), Ease.InElastic, 0f, 0.6f)})});
				((Node)this.buttons.action1).Create(true);
				Node_Color.SetFade(this.buttons.action1, 0.0);
				Node_Position.SetPosition(this.buttons.action1, 0.0, 150.0);
				this.buttons.action1.SetInteractions(true);
				((Tweener)this.buttons.action1).Spawn(new Tween[]{((Tweener)this.buttons.action1).Sequence(new Tween[]{Tweener_Delay.Delay(this.buttons.action1, 0.5), TweenSettings.SetEase(Tweener_Move.MoveBy(this.buttons.action1, 0.6, 0.0, 200.0), Ease.OutElastic, 0f, 0.6f)}),
						((Tweener)this.buttons.action1).Sequence(new Tween[]{Tweener_Delay.Delay(this.buttons.action1, 0.5), TweenSettings.SetEase(Tweener_Color.Fade(this.buttons.action1, 0.6, 1.0), Ease.OutElastic, 0f, 0.6f)})});
				}
		public virtual void OnEscape( )  {
				base.Hide(new System.Action(this.exitToNone));
				}
		/// <summary>
		/// Passes false to the image and both action buttons, unlike OnHide, while the wheel still
		/// gets true.
		/// </summary>
		public override void OnHideQuick( )  {
				base.OnHide();
				this.image.Destroy(false);
				this.wheel.Destroy(true);
				((Node)this.buttons.action1).Destroy(false);
				((Node)this.buttons.action2).Destroy(false);
				}
		/// <summary>
		/// Shared by the free spin and the granted ad spin. Every control is disabled first so no
		/// second spin can start while the wheel turns. Each exit tween drops its node 100 and
		/// fades it out in 0.2 s, and running tweens are stopped before the new ones are spawned.
		/// </summary>
		protected virtual void hideControls( )  {
				this.buttons.close.SetInteractions(false);
				this.buttons.action1.SetInteractions(false);
				((Tweener)this.buttons.action1).StopTweens(false);
				((Tweener)this.buttons.action1).Spawn(new Tween[]{((Tweener)this.buttons.action1).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Move.MoveBy(this.buttons.action1, 0.2, 0.0, -100.0), Ease.InElastic, 0f, 0.6f)}),
						((Tweener)this.buttons.action1).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Color.Fade(this.buttons.action1, 0.2, 0.0), Ease.InElastic, 0f, 0.6f)})});
				this.buttons.action2.SetInteractions(false);
				((Tweener)this.buttons.action2).StopTweens(false);
				((Tweener)this.buttons.action2).Spawn(new Tween[]{((Tweener)this.buttons.action2).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Move.MoveBy(this.buttons.action2, 0.2, 0.0, -100.0), Ease.InElastic, 0f, 0.6f)}),
						((Tweener)this.buttons.action2).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Color.Fade(this.buttons.action2, 0.2, 0.0), Ease.InElastic, 0f, 0.6f)})});
				((Tweener)this.image).StopTweens(false);
				((Tweener)this.image).Spawn(new Tween[]{((Tweener)this.image).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Move.MoveBy(this.image, 0.2, 0.0, -100.0), Ease.InElastic, 0f, 0.6f), Tweener_Misc.Finish(this.image, new TweenCallback(this.startCooldown)), Tweener_Misc.Name(this.image, "animation")}),
						((Tweener)this.image).Sequence(new Tween[]{TweenSettings.SetEase(Tweener_Color.Fade(this.image, 0.2, 0.0), Ease.InElastic, 0f, 0.6f), Tweener_Misc.Name(this.image, "animation")})});
				}
		/// <summary>
		/// Spins only once the ad reports true through check. The second callback toggles the
		/// process overlay.
		/// </summary>
		public virtual void OnAction2( )  {
				Telretor.Platform.Ad.Show(Telretor.Platform.Ad.Type.ACTION2, new System.Action<bool>(this.check), new System.Action<bool>(this.showSpinner));
				}
		/// <summary>
		/// Differs from OnHide in passing false for the wheel and action2.
		/// </summary>
		public override void OnHideKeepWheel( )  {
				base.OnHide();
				this.image.Destroy(true);
				this.wheel.Destroy(false);
				((Node)this.buttons.action1).Destroy(true);
				((Node)this.buttons.action2).Destroy(false);
				}
		private void onShadowShown( )  {
			this.OnShow();
			}
		/// <summary>
		/// Free spin: controls go away before the wheel turns, and onSpinResult receives the reward
		/// type and value.
		/// </summary>
		public virtual void OnAction1( )  {
				this.hideControls();
				this.wheel.OnAction(new System.Action<DisplayWheel.SoundState,int>(this.onSpinResult));
				}
		private void enableClose( )  {
			this.buttons.close.SetInteractions(true);
			}
		public override void OnShowAgain( )  {
				base.OnShow();
				}
		public Wheel() {
			}

	}
}
