/*
 * Runs a pause popup's animated show and hide and routes its two exits, resume and restart.
 * CustomShow creates the overlap and the popup, then slides and fades in the resume button, the
 * restart button and the title, with small staggered delays. CustomHide disables the buttons,
 * plays reverse tweens and fades the overlap out; half a second later DestroyNode calls OnHide and
 * destroys the popup. OnClose resumes the controller only once hiding ends. Restart chains
 * OnRestart, OnClosePopupRestart and OnRestart2: it fades controller.ie.background in, hides the
 * popup, then resets controller state and switches to GAME.
 */
namespace Telretor.Application.Popups
{
    using Telretor.Application;      
    using Telretor.Application.UI;
    using Telretor.Entities;
    using System;
    using UnityEngine;
    using DG.Tweening;

    public class Pause : Popup
    {
        [Header("Pause references")]
        public Buttons buttons;
        public Texts texts;
        /// <summary>
        /// Faded to 0.8 on show and to 0 on hide; OnRestart2 destroys it, so CustomShow must create
        /// it again.
        /// </summary>
        public Node overlap;

        public override bool CustomShow()
        {
            /* overlap */
            // Created again here because a restart from this popup destroys it.
            overlap.Create(true);
            overlap.Sequence(overlap.Fade(0.5f, 0.8f));

            base.Create(true);
            OnShow();

            /* show popup content */
            buttons.resume.Create(true);
            buttons.resume.SetFade(0f);
            // Resume starts at y -120 and MoveBy adds 200, ending at y 80; restart goes from -300
            // to -100 the same way.
            buttons.resume.SetPosition(0f, -120f);
            buttons.resume.SetInteractions(true);
            // Spawn takes two sequences, one for movement and one for fade, so both play side by
            // side; resume has no delay, while restart and the title wait 0.1 for a stagger.
            buttons.resume
                .Spawn(
                    buttons.resume.Sequence(
                            buttons.resume.Delay(0f),
                            buttons.resume.MoveBy(0.6f, 0f, 200).SetEase(Ease.OutElastic, 0f, 0.6f)
                            ),
                    buttons.resume.Sequence(
                            buttons.resume.Delay(0f),
                            buttons.resume.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)
                            )
                );

            buttons.restart.Create(true);
            buttons.restart.SetFade(0f);
            buttons.restart.SetPosition(0f, -300f);
            buttons.restart.SetInteractions(true);
            buttons.restart
                .Spawn(
                    buttons.restart.Sequence(
                            buttons.restart.Delay(0.1f),
                            buttons.restart.MoveBy(0.6f, 0f, 200).SetEase(Ease.OutElastic, 0f, 0.6f)
                            ),
                    buttons.restart.Sequence(
                            buttons.restart.Delay(0.1f),
                            buttons.restart.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)
                            )
                );

            texts.title.Create(true);
            texts.title.SetFade(0f);
            // The title starts at y -300 and its MoveBy of -200 ends it at y -500.
            texts.title.SetPosition(0f, -300f);
            texts.title.Spawn(
                texts.title.Sequence(
                    texts.title.Delay(0.1f),
                    texts.title.MoveBy(0.6f, 0f, -200).SetEase(Ease.OutElastic, 0f, 0.6f)
                    ),
                texts.title.Sequence(
                    texts.title.Delay(0.1f),
                    texts.title.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)
                    )
                );
            return true;
        }

        public override bool CustomHide()
        {
            buttons.resume.SetInteractions(false);
            // Stops any show tweens still running, so the hide tweens start from the current
            // position and fade.
            buttons.resume.StopTweens(false);
            buttons.resume
                .Spawn(
                    buttons.resume.Sequence(
                            buttons.resume.Delay(0.2f),
                            buttons.resume.MoveBy(0.2f, 0f, -100f).SetEase(Ease.InElastic, 0f, 0.6f)
                            ),
                    buttons.resume.Sequence(
                            buttons.resume.Delay(0.2f),
                            buttons.resume.Fade(0.2f, 0f).SetEase(Ease.InElastic, 0f, 0.6f)
                            )
                );

            buttons.restart.SetInteractions(false);
            buttons.restart.StopTweens(false);

            buttons.restart
                .Spawn(
                    buttons.restart.Sequence(
                            buttons.restart.Delay(0.1f),
                            buttons.restart.MoveBy(0.2f, 0f, -100f).SetEase(Ease.InElastic, 0f, 0.6f)
                            ),
                    buttons.restart.Sequence(
                            buttons.restart.Delay(0.1f),
                            buttons.restart.Fade(0.2f, 0f).SetEase(Ease.InElastic, 0f, 0.6f)
                            )
                );

            texts.title.StopTweens(false);
            texts.title.Spawn(
                texts.title.Sequence(
                    texts.title.Delay(0.1f),
                    texts.title.MoveBy(0.2f, 0f, 100f).SetEase(Ease.InElastic, 0f, 0.6f)
                    ),
                texts.title.Sequence(
                    texts.title.Delay(0.1f),
                    texts.title.Fade(0.2f, 0f).SetEase(Ease.InElastic, 0f, 0.6f)
                    )
                );

            // The longest hide tween is a 0.2 delay plus a 0.2 tween, 0.4 in all, so destroying at
            // 0.5 lets every one finish first.
            this.Sequence(this.Delay(0.5f),
                this.Finish(() => DestroyNode())
                );

            // At 0.45 this fade ends just before the 0.5 teardown.
            overlap.Sequence(
                overlap.Fade(0.45f, .0f)
                );
            return true;
        }

        private void DestroyNode()
        {
            // OnHide runs before the destroy and also destroys both buttons.
            OnHide();
            base.Destroy(true);
        }

        /* close the popup */

        void CloseCheck()
        {
            // Reached only from the Hide callback in OnClose, so play resumes after the popup is
            // gone.
            controller.Resume();
        }

        public virtual void OnRestart()
        {
            // Create comes before StopTweens and the fade, so the background exists even if an
            // earlier restart destroyed it.
            controller.ie.background.Create(true);
            controller.ie.background.StopTweens(false);
            // Only after the background reaches 1 does the popup start to hide.
            controller.ie.background.Sequence(
                controller.ie.background.Fade(0.2f, 1f),
                controller.ie.background.Finish(() => OnClosePopupRestart())
                );
        }

        public virtual void OnClose()
        {
            // The callback runs once hiding ends, not straight away.
            base.Hide(() => CloseCheck());
        }

        void OnClosePopupRestart()
        {
            // OnRestart2 runs only after this hide has finished.
            base.Hide(() => OnRestart2());
        }

        void OnRestart2()
        {
            /* prepare game */
            controller.ie.background.Sequence(
                controller.ie.background.Fade(0.2f, 0),
                controller.ie.background.Finish(() => OnDestroyOverlap())
                );

            // Resume before changing state so the new round does not start paused; while the state is
            // still GAME, so that the game screen and the ball resume as well.
            controller.Resume();
            controller.ib.kw = false;
            controller.ik = Controller.e.NONE;
            // This is the destroy that CustomShow's fresh creation of the overlap accounts for.
            overlap.Destroy(true);
            // The second argument is 0.
            controller.ChangeState(Controller.e.GAME, 0);
        }

        void OnDestroyOverlap()
        {
            // Runs from the Finish of the fade to 0, so the background goes away only once it is
            // fully faded.
            controller.ie.background.Destroy(true);
        }

        [Serializable]
        public struct Buttons { public Button resume, restart; }

        [Serializable]
        public struct Texts { public Text title; }

        public override void OnShow()
        {
            base.OnShow();
        }

        public override void OnHide()
        {
            base.OnHide();

            // Both buttons are destroyed along with the popup, and CustomShow creates them again
            // with Create(true) on each show.
            buttons.resume.Destroy(true);
            buttons.restart.Destroy(true);
        }
    }
}
