/*
 * Drives a screen whose six buttons are switched between several visibility layouts, and which
 * hands control to the FINISH or STORE state when it leaves. CustomShow creates every button and
 * then calls HideSetting, so each show starts from the store-and-noads layout with isSettingShown
 * false. Every layout method writes the same five buttons and sets isSettingShown. ShowSetting,
 * ToggleSoundSetting and ToggleNoAdsSetting read that flag to pick their next layout. Hiding runs
 * a short tween sequence whose finish callback destroys the screen and calls OnHide, while the
 * leave methods pass GoToFinish or GoToStore to base.Hide.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Telretor.Entities;
using UnityEngine.UI;
using UnityEngine.Assertions;
using UnityEngine.SceneManagement;
using UnityEngine.Assertions.Must;
using Telretor.Stemming;

namespace Telretor.Application.Screens
{
    public class Prepare : Screen
    {
        #region Properties

        [Header("Prepare references")]
        public Buttons buttons;

        /// <summary>
        /// True while an alternate layout is visible; ShowStoreOnly and HideSetting clear it, and
        /// every other layout method sets it.
        /// </summary>
        public bool isSettingShown;
        #endregion
        #region Methods

        /// <summary>
        /// Differs from HideSetting only in also showing restore and in setting the flag.
        /// </summary>
        public void ShowPurchaseSetting()
        {
            buttons.store.gameObject.SetActive(true);
            buttons.noads.gameObject.SetActive(true);
            buttons.sound.gameObject.SetActive(false);
            buttons.restore.gameObject.SetActive(true);
            buttons.leadboard.gameObject.SetActive(false);
            isSettingShown = true;
        }
        public void ShowLeaderboardSetting()
        {
            buttons.store.gameObject.SetActive(true);
            buttons.noads.gameObject.SetActive(false);
            buttons.sound.gameObject.SetActive(false);
            buttons.restore.gameObject.SetActive(true);
            buttons.leadboard.gameObject.SetActive(true);
            isSettingShown = true;
        }
        /// <summary>
        /// Leaves through base.Hide with GoToFinish, so the controller ends in FINISH.
        /// </summary>
        public virtual void __n5c88c4d16ef2ed3296612e55()
        {
            base.Hide(new System.Action(GoToFinish));
        }
        /// <summary>
        /// Passes true to Destroy, where FinishDelayedRemove passes false; both then run OnHide.
        /// </summary>
        private void FinishDelayedHide()
        {
            base.Destroy(true);
            OnHide();
        }
        /// <summary>
        /// Creates all six buttons, including more, which no layout method toggles, then resets to
        /// the HideSetting layout. Returns false, where CustomHide returns true.
        /// </summary>
        public override bool CustomShow()
        {
            buttons.noads.Create(true);
            buttons.store.Create(true);
            buttons.more.Create(true);
            buttons.sound.Create(true);
            buttons.restore.Create(true);
            buttons.leadboard.Create(true);
            HideSetting();
            return false;
        }
        private void FinishHide()
        {
            base.Destroy(true);
            OnHide();
        }
        /// <summary>
        /// Queues a long delay followed by FinishDelayedHide, and returns false.
        /// </summary>
        public override bool __na19cc42b988262329f5aa8f0()
        {
            Prepare prepare = this;
            // The array has eight slots; only 1 and 2 are assigned, and Sequence skips the empty
            // ones, so the finish callback runs after the delay.
            DG.Tweening.Tween[] tweens = new DG.Tweening.Tween[8];
            tweens[1] = base.Delay(1268.0);
            tweens[2] = base.Finish(new TweenCallback(prepare.FinishDelayedHide));
            prepare.Sequence(tweens);
            return false;
        }
        public override void OnHide()
        {
            base.OnHide();
        }
        public override void OnShow()
        {
            base.OnShow();
        }
        /// <summary>
        /// FinishHide is deferred by a 0.01 delay inside a sequence rather than called directly;
        /// the method returns true.
        /// </summary>
        public override bool CustomHide()
        {
            base.Sequence(new Tween[]
            {
                base.Delay(0.01),
                base.Finish(new TweenCallback(this.FinishHide))
            });
            return true;
        }
        public override void __n241f95db36d349afb4813170()
        {
            base.OnHide();
        }
        public override void __ncc607d8663a58db89ef08121()
        {
            base.OnHide();
        }
        /// <summary>
        /// Works as a toggle: with a layout already shown it falls back to HideSetting, otherwise
        /// it shows sound, restore and leadboard and hides store and noads.
        /// </summary>
        public void ShowSetting()
        {
            if (this.isSettingShown)
            {
                HideSetting();
                return;
            }
            buttons.store.gameObject.SetActive(false);
            buttons.noads.gameObject.SetActive(false);
            buttons.sound.gameObject.SetActive(true);
            buttons.restore.gameObject.SetActive(true);
            buttons.leadboard.gameObject.SetActive(true);
            isSettingShown = true;
        }
        public override void __n333c979ed77e672684fa7a95()
        {
            base.OnHide();
        }
        public virtual void __n05fa882b754dc90bac7c6cef()
        {
            base.Hide(new System.Action(GoToStore));
        }
        public override void __nd0dd5213ab7ee56a14ef835e()
        {
            base.OnShow();
        }
        public void ShowStoreOnly()
        {
            buttons.store.gameObject.SetActive(true);
            buttons.noads.gameObject.SetActive(false);
            buttons.sound.gameObject.SetActive(false);
            buttons.restore.gameObject.SetActive(false);
            buttons.leadboard.gameObject.SetActive(false);
            isSettingShown = false;
        }
        /// <summary>
        /// This never closes the settings. Starting from false, the first call shows store, sound
        /// and restore. The second and every later call shows the leaderboard layout, because that
        /// layout keeps the flag true.
        /// </summary>
        public void ToggleSoundSetting()
        {
            if (isSettingShown)
            {
                ShowLeaderboardSetting();
            }
            else
            {
                buttons.store.gameObject.SetActive(true);
                buttons.noads.gameObject.SetActive(false);
                buttons.sound.gameObject.SetActive(true);
                buttons.restore.gameObject.SetActive(true);
                buttons.leadboard.gameObject.SetActive(false);
                isSettingShown = true;
            }
        }
        /// <summary>
        /// Unlike ToggleSoundSetting this closes: with the flag set it calls ShowStoreOnly, which
        /// clears it. Repeated calls therefore alternate between the noads, sound and restore
        /// layout and store alone.
        /// </summary>
        public void ToggleNoAdsSetting()
        {
            if (isSettingShown)
            {
                ShowStoreOnly();
                return;
            }
            buttons.store.gameObject.SetActive(false);
            buttons.noads.gameObject.SetActive(true);
            buttons.sound.gameObject.SetActive(true);
            buttons.restore.gameObject.SetActive(true);
            buttons.leadboard.gameObject.SetActive(false);
            isSettingShown = true;
        }
        /// <summary>
        /// Queues a delay then FinishDelayedRemove, and returns true.
        /// </summary>
        public override bool __n5c62bad353337780298d5117()
        {
            Prepare prepare = this;
            // The initializer leaves slot 1 empty for the finish callback, which runs after the
            // delay.
            DG.Tweening.Tween[] tweens = new DG.Tweening.Tween[]
            {
                base.Delay(1324.0), null
            };
            tweens[1] = base.Finish(new TweenCallback(prepare.FinishDelayedRemove));
            prepare.Sequence(tweens);
            return true;
        }
        private void FinishDelayedRemove()
        {
            base.Destroy(false);
            OnHide();
        }
        public virtual void OnStore()
        {
            base.Hide(new System.Action(GoToStore));
        }
        public Prepare()
        {
        }
        /// <summary>
        /// Default layout applied by CustomShow: store and noads visible, the other three hidden,
        /// flag cleared.
        /// </summary>
        public void HideSetting()
        {
            buttons.store.gameObject.SetActive(true);
            buttons.noads.gameObject.SetActive(true);
            buttons.sound.gameObject.SetActive(false);
            buttons.restore.gameObject.SetActive(false);
            buttons.leadboard.gameObject.SetActive(false);
            isSettingShown = false;
        }
        private void GoToFinish()
        {
            // Only __n5c88c4d16ef2ed3296612e55 passes this to base.Hide.
            bkk.ChangeState(Controller.e.FINISH);
        }
        public override void __n6bceda16ac5ac8365bbdc0eb()
        {
            base.OnHide();
        }
        /// <summary>
        /// Both __n05fa882b754dc90bac7c6cef and OnStore pass this to base.Hide; the two methods are
        /// identical.
        /// </summary>
        private void GoToStore()
        {
            bkk.ChangeState(Controller.e.STORE);
        }
        #endregion
        #region Type

        /// <summary>
        /// Serializable so Unity can store these references with the component and show them in the
        /// inspector.
        /// </summary>
        [Serializable]
        public struct Buttons
        {
            public Telretor.Entities.Button more;
            public Telretor.Entities.Button noads;
            public Telretor.Entities.Button store;
            public Telretor.Entities.Button sound;
            public Telretor.Entities.Button restore;
            public Telretor.Entities.Button leadboard;
        }
        #endregion
    }
}
