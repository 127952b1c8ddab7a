/*
 * Runs the capture screen shown after a photo is taken. Showing it dims the node at bkk.ie.main
 * and flashes the flash node with the capture sound, and it springs the photo and both buttons
 * into place. The close button becomes tappable only after its fade-in ends. Close hides the
 * screen with an exit animation and then moves to the FINISH state. Action opens the SHARE
 * process, which moves to FINISH on success or shakes the action button on failure.
 */
using DG.Tweening;
using Telretor.Application.Popups;
using Telretor.Audio;
using Telretor.Entities;
using System;
using UnityEngine;

namespace Telretor.Application.Screens
{
    public partial class Capture : Screen
    {
        [Header("Capture references")]
        public Buttons buttons;
        public Texts texts;

        [Header("Capture references")]
        public Node photo;
        public Node flash;
        public Node frame;
        public Node overlay;

        [Header("Capture audio references")]
        public Audio audio;

        [Serializable]
        public struct Buttons
        {
            public Button action;
            public Button close;
        }

        [Serializable]
        public struct Texts
        {
        }

        [Serializable]
        public struct Audio
        {
            public AudioSource capture;
        }

        /// <summary>
        /// Builds the show animation in one pass and returns true; the tweens run concurrently
        /// after it returns.
        /// </summary>
        public override bool CustomShow()
        {
            ((Tweener)bkk.ie.main).Sequence(new Tween[]
            {
                Tweener_Color.Fade(bkk.ie.main, 0.25d, 0.8d)
            });
            // Creates the screen before OnShow and before its children are created and animated.
            base.Create(true);
            OnShow();
            flash.Create(true);
            // The flash starts fully opaque, holds for 0.05s, then fades to 0 over 0.3s, so it is
            // visible for about 0.35s.
            Node_Color.SetFade(flash, 1d);
            ((Tweener)flash).Sequence(new Tween[]
            {
                Tweener_Delay.Delay(flash, 0.05d),
                Tweener_Color.Fade(flash, 0.3d, 0d)
            });
            Sound.Play(audio.capture, -1d, -1d);
            photo.Create(true);
            Node_Misc.SetParent(photo, this, false);
            Node_Scale.SetScale(photo, 1d);
            Node_Color.SetFade(photo, 0d);
            // The photo starts transparent at (0, 400) and, over 0.6s with an elastic ease, moves
            // to (0, 200), fades in and tilts to 4 on the z axis.
            Node_Position.SetPosition(photo, 0d, 400d);
            Node_Rotation.SetRotation(photo, 0d);
            ((Tweener)photo).Spawn(new Tween[]
            {
                ((Tweener)photo).Sequence(new Tween[]
                {
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Move.Move(photo, 0.6d, 0d, 200d, 0d), Ease.OutElastic, 0f, 0.6f)
                }),
                ((Tweener)photo).Sequence(new Tween[]
                {
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(photo, 0.6d, 1d), Ease.OutElastic, 0f, 0.6f)
                }),
                ((Tweener)photo).Sequence(new Tween[]
                {
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Rotate.Rotate(photo, 0.6d, 0d, 0d, 4d), Ease.OutElastic, 0f, 0.6f)
                })
            });
            buttons.action.Create(true);
            Node_Color.SetFade(buttons.action, 0d);
            // MoveBy is relative, so the action button rises from y 350 to 550, while the photo's
            // Move targets an absolute point.
            Node_Position.SetPosition(buttons.action, 0d, 350d);
            buttons.action.SetInteractions(true);
            ((Tweener)buttons.action).Spawn(new Tween[]
            {
                ((Tweener)buttons.action).Sequence(new Tween[]
                {
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Move.MoveBy(buttons.action, 0.6d, 0d, 200d), Ease.OutElastic, 0f, 0.6f)
                }),
                ((Tweener)buttons.action).Sequence(new Tween[]
                {
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(buttons.action, 0.6d, 1d), Ease.OutElastic, 0f, 0.6f)
                })
            });
            buttons.close.Create(true);
            Node_Color.SetFade(buttons.close, 0d);
            Node_Position.SetPosition(buttons.close, 0d, 400d);
            // Kept non-interactive until the Finish step calls EnableClose, 0.5s delay plus 0.6s
            // fade, about 1.1s after showing.
            buttons.close.SetInteractions(false);
            ((Tweener)buttons.close).Spawn(new Tween[]
            {
                ((Tweener)buttons.close).Sequence(new Tween[]
                {
                    Tweener_Delay.Delay(buttons.close, 0.5d),
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(buttons.close, 0.6d, 1d), Ease.OutElastic, 0f, 0.6f),
                    Tweener_Misc.Finish(buttons.close, EnableClose)
                })
            });
            return true;
        }

        /// <summary>
        /// Runs the exit animation and schedules FinishHide; like CustomShow it returns true
        /// straight away.
        /// </summary>
        public override bool CustomHide()
        {
            // Parented back to bkk.ie.main before this screen is destroyed; it then slides to
            // (-220, 10) and shrinks to 0.15, and PulsePhoto starts when the move ends.
            Node_Misc.SetParent(photo, bkk.ie.main, false);
            ((Tweener)photo).Spawn(new Tween[]
            {
                ((Tweener)photo).Sequence(new Tween[]
                {
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Move.Move(photo, 0.4d, -220d, 10d, 0d), Ease.InElastic, 0f, 0.6f),
                    Tweener_Misc.Finish(photo, PulsePhoto)
                }),
                ((Tweener)photo).Sequence(new Tween[]
                {
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Scale.Scale(photo, 0.4d, 0.15d), Ease.InElastic, 0f, 0.6f)
                })
            });
            // Interaction is cut first and the show tweens are stopped, so the exit tweens don't
            // fight a fade-in still running and the Finish step can't call EnableClose mid-exit.
            buttons.close.SetInteractions(false);
            ((Tweener)buttons.close).StopTweens(false);
            ((Tweener)buttons.close).Spawn(new Tween[]
            {
                ((Tweener)buttons.close).Sequence(new Tween[]
                {
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Move.MoveBy(buttons.close, 0.2d, 0d, -100d), Ease.InElastic, 0f, 0.6f)
                }),
                ((Tweener)buttons.close).Sequence(new Tween[]
                {
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(buttons.close, 0.2d, 0d), Ease.InElastic, 0f, 0.6f)
                })
            });
            // The action button leaves 0.1s after the close button, so its slide and fade end at
            // 0.3s.
            buttons.action.SetInteractions(false);
            ((Tweener)buttons.action).StopTweens(false);
            ((Tweener)buttons.action).Spawn(new Tween[]
            {
                ((Tweener)buttons.action).Sequence(new Tween[]
                {
                    Tweener_Delay.Delay(buttons.action, 0.1d),
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Move.MoveBy(buttons.action, 0.2d, 0d, -100d), Ease.InElastic, 0f, 0.6f)
                }),
                ((Tweener)buttons.action).Sequence(new Tween[]
                {
                    Tweener_Delay.Delay(buttons.action, 0.1d),
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(buttons.action, 0.2d, 0d), Ease.InElastic, 0f, 0.6f)
                })
            });
            ((Tweener)this).Sequence(new Tween[]
            {
                Tweener_Delay.Delay(this, 0.3d),
                Tweener_Misc.Finish(this, FinishHide)
            });
            // The 0.3s delay before FinishHide equals the action button's 0.1s delay plus its 0.2s
            // exit; the photo's 0.4s tweens are still running then.
            return true;
        }

        public override void OnShow()
        {
            base.OnShow();
        }

        public virtual void OnClose()
        {
            // Only the GoToFinish callback changes state, so the move to FINISH waits for Hide.
            Hide(new Action(GoToFinish));
        }

        public virtual void OnAction()
        {
            // OnShareProcessed receives the process result.
            bkk.ii.process.Show(Process.EType.SHARE, new Action<bool>(OnShareProcessed), string.Empty);
        }

        public override void OnHide()
        {
            base.OnHide();
        }

        private void GoToFinish()
        {
            bkk.ChangeState(Controller.e.FINISH, 0);
        }

        private void FinishHide()
        {
            // Destroys the screen before OnHide, the reverse of the order used in
            // OnShareProcessed.
            base.Destroy(true);
            OnHide();
        }

        /// <summary>
        /// Scales the photo between 0.18 and 0.15 in 0.3s steps, 1.8s per pass, starting from the
        /// 0.15 scale CustomHide leaves. Tweener_Misc.Loops(photo) ends the sequence.
        /// </summary>
        private void PulsePhoto()
        {
            ((Tweener)photo).Spawn(((Tweener)photo).Sequence(new Tween[]
            {
                TweenSettingsExtensions.SetEase<Tween>(Tweener_Scale.Scale(photo, 0.3d, 0.18d), Ease.InOutSine),
                TweenSettingsExtensions.SetEase<Tween>(Tweener_Scale.Scale(photo, 0.3d, 0.15d), Ease.InOutSine),
                TweenSettingsExtensions.SetEase<Tween>(Tweener_Scale.Scale(photo, 0.3d, 0.18d), Ease.InOutSine),
                TweenSettingsExtensions.SetEase<Tween>(Tweener_Scale.Scale(photo, 0.3d, 0.15d), Ease.InOutSine),
                TweenSettingsExtensions.SetEase<Tween>(Tweener_Scale.Scale(photo, 0.3d, 0.18d), Ease.InOutSine),
                TweenSettingsExtensions.SetEase<Tween>(Tweener_Scale.Scale(photo, 0.3d, 0.15d), Ease.InOutSine),
                Tweener_Misc.Loops(photo)
            }));
        }

        private void EnableClose()
        {
            buttons.close.SetInteractions(true);
        }

        /// <summary>
        /// On success the screen is torn down at once with no exit animation; on failure it stays
        /// open for another try.
        /// </summary>
        private void OnShareProcessed(bool success)
        {
            if (success)
            {
                // Shows a currency promotion of 150 before the state change.
                bkk.ii.currency.promotion.Show(150);
                // Both buttons are disabled so no second share or close can start while the screen
                // is torn down.
                buttons.action.SetInteractions(false);
                buttons.close.SetInteractions(false);
                OnHide();
                base.Destroy(true);
                // Moves to FINISH directly rather than through Hide, so GoToFinish and FinishHide
                // don't run on this path.
                bkk.ChangeState(Controller.e.FINISH, 0);
            }
            else
            {
                ((Tweener)buttons.action).Sequence(new Tween[]
                {
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Move.MoveBy(buttons.action, 0.1d, 10d, 0d), Ease.InSine),
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Move.MoveBy(buttons.action, 0.1d, -20d, 0d), Ease.InSine),
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Move.MoveBy(buttons.action, 0.1d, 20d, 0d), Ease.InSine),
                    TweenSettingsExtensions.SetEase<Tween>(Tweener_Move.MoveBy(buttons.action, 0.1d, -10d, 0d), Ease.InSine)
                });
            }
        }
    }
}
