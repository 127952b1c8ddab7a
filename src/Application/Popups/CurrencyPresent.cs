/*
 * Shows a popup that grants 50 units of currency, with a dimmed background, a randomly chosen
 * present sprite, a spinning shine and a burst of 50 points. Show(State) stores the mode that
 * CustomShow reads. FIRST adds an action button and a close button that becomes clickable late,
 * and SECOND hides the popup by itself after two seconds. The action button requests a rewarded
 * ad; if it succeeds, the popup tears itself down and shows again in SECOND mode. The currency is
 * credited inside Animate_Points, which the icon's show sequence calls, so a FIRST show followed
 * by a successful ad credits it twice.
 */
using Telretor.Audio;
using Telretor.Entities;
using Telretor.Platform;
using UnityEngine;
using DG.Tweening;

namespace Telretor.Application.Popups {
    public class CurrencyPresent : Popup {
        public enum State {
            NONE = 0,
            FIRST = 1,
            SECOND = 2
        }

        [Header("CurrencyPresent references")]
        public Buttons buttons;
        public Texts texts;
        public Node icon;
        public Node background;
        public Node shine;
        public Node present;

        [Header("CurrencyPresent audio references")]
        public Audio sounds;

        /// <summary>
        /// Only CustomShow reads this. NONE, the default, matches no case there, so no buttons
        /// appear and nothing hides the popup automatically.
        /// </summary>
        protected State mode = State.NONE;

        [System.Serializable]
        public struct Texts {
            public Telretor.Entities.Text currency;
        }

        [System.Serializable]
        public struct Buttons {
            public Telretor.Entities.Button action;
            public Telretor.Entities.Button close;
        }

        [System.Serializable]
        public struct Audio {
            public AudioSource action;
        }

        protected override void Setup() {
            base.Setup();
            // Builds a sprite name such as present.3 from a random number, so the present image
            // can differ between setups.
            Node_Misc.SetSprite(present, string.Format("present.{0}", Math.Random(1, 6)));
        }

        public override bool CustomShow() {
            Create(true);
            OnShow();
            background.Create(true);
            // The background is reset to full white and, after 0.05 s, tweens to a 0.12 grey over
            // 0.3 s. Setting the colour first keeps a repeat show from starting at the previous
            // end state.
            Node_Color.SetColor(background, 1.0d, 1.0d, 1.0d, 1.0d);
            background.Sequence(Tweener_Delay.Delay(background, 0.05d), 
                Tweener_Color.Color(background, 0.3d, 0.12d, 0.12d, 0.12d, 1.0d)
            );
            // The displayed amount is fixed at 50, the same figure Animate_Points credits, so the
            // two must change together.
            texts.currency.SetData(new int[] {50});
            icon.Create(true);
            Node_Color.SetFade(icon, 0.0d);
            Node_Scale.SetScale(icon, 0.0d);
            // These are two parallel sequences. After 0.5 s, the first fires Animate_Points and
            // then scales the icon from 0 to 1 over 0.6 s, while the second fades the icon in over
            // the same 0.6 s.
            icon.Spawn(icon.Sequence(Tweener_Delay.Delay(icon, 0.5d), 
                Tweener_Misc.Finish(icon, Animate_Points), 
                Tweener_Scale.Scale(icon, 0.6d, 1.0d).SetEase(Ease.OutElastic, 0.0f, 0.6f)
            ), icon.Sequence(Tweener_Delay.Delay(icon, 0.5d), 
                Tweener_Color.Fade(icon, 0.6d, 1.0d).SetEase(Ease.OutElastic, 0.0f, 0.6f)
            ));
            shine.Create(true);
            Node_Color.SetFade(shine, 0.0d);
            Node_Scale.SetScale(shine, 0.0d);
            Node_Rotation.SetRotation(shine, 0.0d);
            // The third sequence rotates the shine by 10 on its last axis in each 1.0 step with
            // incremental loops, so it keeps spinning until CustomHide stops its tweens.
            shine.Spawn(shine.Sequence(Tweener_Delay.Delay(shine, 0.3d), 
                Tweener_Color.Fade(shine, 0.6d, 0.4d).SetEase(Ease.OutElastic, 0.0f, 0.6f)
            ), shine.Sequence(Tweener_Delay.Delay(shine, 0.3d), 
                Tweener_Scale.Scale(shine, 0.6d, 1.0d).SetEase(Ease.OutElastic, 0.0f, 0.6f)
            ), shine.Sequence(Tweener_Rotate.RotateBy(shine, 1.0d, 0.0d, 0.0d, 10.0d), 
                Tweener_Misc.Loops(shine, LoopType.Incremental)
            ));
            present.Create(true);
            Node_Color.SetFade(present, 0.0d);
            Node_Scale.SetScale(present, 0.0d);
            present.Spawn(present.Sequence(Tweener_Delay.Delay(present, 0.2d), 
                Tweener_Scale.Scale(present, 0.6d, 1.0d).SetEase(Ease.OutElastic, 0.0f, 0.6f)
            ), present.Sequence(Tweener_Delay.Delay(present, 0.2d), 
                Tweener_Color.Fade(present, 0.6d, 1.0d).SetEase(Ease.OutElastic, 0.0f, 0.6f)
            ));
            switch (mode) {
                case State.FIRST: {
                    buttons.action.Create(true);
                    Node_Color.SetFade(buttons.action, 0.0d);
                    Node_Scale.SetScale(buttons.action, 1.0d);
                    // The button starts at y 250 and, after 1.5 s, moves by 200 to y 450 while
                    // fading in.
                    Node_Position.SetPosition(buttons.action, 0.0d, 250.0d);
                    buttons.action.SetInteractions(true);
                    buttons.action.Spawn(buttons.action.Sequence(Tweener_Delay.Delay(buttons.action, 1.5d), 
                        Tweener_Move.MoveBy(buttons.action, 0.6d, 0.0d, 200.0d).SetEase(Ease.OutElastic, 0.0f, 0.6f)
                    ), buttons.action.Sequence(Tweener_Delay.Delay(buttons.action, 1.5d), 
                        Tweener_Color.Fade(buttons.action, 0.6d, 1.0d).SetEase(Ease.OutElastic, 0.0f, 0.6f)
                    ));
                    buttons.close.Create(true);
                    Node_Color.SetFade(buttons.close, 0.0d);
                    Node_Scale.SetScale(buttons.close, 1.0d);
                    Node_Position.SetPosition(buttons.close, 0.0d, 300.0d);
                    // Close starts non-interactive and becomes clickable only in
                    // Animate_AfterFirst, after its 2.0 s delay and 0.6 s fade, about 2.6 s after
                    // the show.
                    buttons.close.SetInteractions(false);
                    buttons.close.Spawn(buttons.close.Sequence(Tweener_Delay.Delay(buttons.close, 2.0d), 
                        Tweener_Color.Fade(buttons.close, 0.6d, 1.0d).SetEase(Ease.OutElastic, 0.0f, 0.6f), 
                        Tweener_Misc.Finish(buttons.close, Animate_AfterFirst)
                    ));
                    break;
                }
                case State.SECOND: {
                    // SECOND creates no buttons, so this delayed Hide is the only way the popup
                    // closes in that mode.
                    Sequence(Tweener_Delay.Delay(this, 2.0d), 
                        Tweener_Misc.Finish(this, Animate_AfterSecond)
                    );
                    break;
                }
            }
            return true;
        }

        public override bool CustomHide() {
            background.Sequence(Tweener_Delay.Delay(background, 0.3d), 
                Tweener_Color.Fade(background, 0.2d, 0.0d).SetEase(Ease.InElastic, 0.0f, 0.6f)
            );
            // Stopping the tweens first cancels the endless rotation loop and any show tween still
            // running before the fade-out starts.
            shine.StopTweens(false);
            shine.Sequence(
                Tweener_Color.Fade(shine, 0.2d, 0.0d).SetEase(Ease.InElastic, 0.0f, 0.6f)
            );
            present.StopTweens(false);
            present.Spawn(present.Sequence(Tweener_Delay.Delay(present, 0.2d), 
                Tweener_Color.Fade(present, 0.2d, 0.0d).SetEase(Ease.InElastic, 0.0f, 0.6f)
            ), present.Sequence(Tweener_Delay.Delay(present, 0.2d), 
                Tweener_Scale.Scale(present, 0.2d, 0.0d).SetEase(Ease.InElastic, 0.0f, 0.6f)
            ));
            icon.StopTweens(false);
            icon.Spawn(icon.Sequence(Tweener_Delay.Delay(icon, 0.2d), 
                Tweener_Color.Fade(icon, 0.2d, 0.0d).SetEase(Ease.InElastic, 0.0f, 0.6f)
            ), icon.Sequence(Tweener_Delay.Delay(icon, 0.2d), 
                Tweener_Scale.Scale(icon, 0.2d, 0.0d).SetEase(Ease.InElastic, 0.0f, 0.6f)
            ));
            // Interactions are turned off before the exit tweens, so neither button can register
            // another press during its 0.2 s slide.
            buttons.close.SetInteractions(false);
            buttons.close.StopTweens(false);
            buttons.close.Spawn(buttons.close.Sequence(Tweener_Delay.Delay(buttons.close, 0.0d), 
                Tweener_Move.MoveBy(buttons.close, 0.2d, 0.0d, -100.0d).SetEase(Ease.InElastic, 0.0f, 0.6f)
            ), buttons.close.Sequence(Tweener_Delay.Delay(buttons.close, 0.0d), 
                Tweener_Color.Fade(buttons.close, 0.2d, 0.0d).SetEase(Ease.InElastic, 0.0f, 0.6f)
            ));
            buttons.action.SetInteractions(false);
            buttons.action.StopTweens(false);
            buttons.action.Spawn(buttons.action.Sequence(Tweener_Delay.Delay(buttons.action, 0.1d), 
                Tweener_Move.MoveBy(buttons.action, 0.2d, 0.0d, -100.0d).SetEase(Ease.InElastic, 0.0f, 0.6f)
            ), buttons.action.Sequence(Tweener_Delay.Delay(buttons.action, 0.1d), 
                Tweener_Color.Fade(buttons.action, 0.2d, 0.0d).SetEase(Ease.InElastic, 0.0f, 0.6f)
            ));
            // The 0.5 s delay covers the longest exit tween, the background's 0.3 s delay plus its
            // 0.2 s fade, before Animate_Destroy removes the popup.
            Sequence(Tweener_Delay.Delay(this, 0.5d), 
                Tweener_Misc.Finish(this, Animate_Destroy)
            );
            return true;
        }

        public override void OnShow() {
            base.OnShow();
        }

        public override void OnHide() {
            base.OnHide();
            // Both buttons are destroyed here because CustomShow creates them again on each FIRST
            // show.
            buttons.action.Destroy(true);
            buttons.close.Destroy(true);
        }

        protected override void OnDestroy() {
            base.OnDestroy();
        }

        private void Animate_AfterFirst() {
            buttons.close.SetInteractions(true);
        }

        private void Animate_AfterSecond() {
            Hide(null);
        }

        private void Animate_Destroy() {
            // This skips any further animation: the popup is destroyed at once, and OnHide then
            // removes both buttons.
            Destroy(true);
            OnHide();
        }

        private void Animate_Points() {
            // Spawns 50 points at random positions within ±400 horizontally and ±600 vertically
            // relative to the background. Each point pops in, scales to 1 over 0.6 s and destroys
            // itself when its sequence finishes.
            for (int i = 0; i < 50; i += 1) {
                var point = controller.ig.lx.Create();
                Node_Misc.SetParent(point, background, false);
                Node_Color.SetFade(point, 1.0d);
                Node_Scale.SetScale(point, 0.0d);
                Node_Rotation.SetRotation(point, 0.0d, 0.0d, 0.0d);
                Node_Position.SetPosition(point, Math.Random(-400.0d, 400.0d), Math.Random(-600.0d, 600.0d), 0.0d);
                point.Sequence(Tweener_Delay.Delay(point, 0.0d, 0.1d), 
                    Tweener_Scale.Scale(point, 0.6d, 1.0d).SetEase(Ease.OutElastic, 3.0f, 0.0f), 
                    Tweener_Delay.Delay(point, 0.0d, 0.2d), 
                    Tweener_Misc.Finish(point, () => Animate_PointsCollect(point))
                );
            }
            // The currency is credited and saved as soon as the burst starts, not when the points
            // finish, so hiding early does not lose the reward.
            controller.ib.OnCurrency(50);
            controller.ib.Save();
            Sound.Play(sounds.action, -1.0d, -1.0d);
        }

        private void Animate_PointsCollect(Node point) {
            point.Destroy();
        }

        /// <summary>
        /// The mode is stored before base.Show because CustomShow's switch reads it to choose
        /// between the buttons and the auto-hide.
        /// </summary>
        public virtual void Show(State state) {
            mode = state;
            base.Show(null);
        }

        public virtual void OnAction() {
            // Animate_AdWatch receives a bool and reshows the popup only when it is true.
            // Animate_AdFail receives the other bool.
            Ad.Show(Ad.Placement.ENDLESS_REWARDED, Animate_AdWatch, Animate_AdFail);
        }

        public virtual void OnClose() {
            Hide(Animate_OnClose);
        }

        /// <summary>
        /// This is an empty callback for Hide, so closing does nothing beyond the hide animation.
        /// </summary>
        private static void Animate_OnClose() {
        }

        /// <summary>
        /// This only toggles controller.ii.process: true shows it and false hides it. The popup
        /// itself is left untouched.
        /// </summary>
        private void Animate_AdFail(bool success) {
            if (success) {
                controller.ii.process.Show(null);
            } else {
                controller.ii.process.Hide(null);
            }
        }

        private void Animate_AdWatch(bool success) {
            // On true, the popup is torn down at once without the hide animation and shown again
            // in SECOND mode. That show credits the 50 again and closes by itself after 2 s. On
            // false, nothing changes.
            if (success) {
                Destroy(true);
                OnHide();
                Show(State.SECOND);
            }
        }
    }
}
