/*
 * Runs a settings and links screen. CustomShow fades in the shade, drops the panel, title and
 * close button into place with elastic moves, and brings in the three social buttons one after
 * another. Each animated button turns on its own interaction only when its tween finishes.
 * Handlers open external pages, switch sound, music or vibration, or start a process flow through
 * bkk.ii.process. That flow's bool callback either updates state or shakes the pressed button.
 * UpdateButtons makes the switches, ad button and rate button match global state, and CustomHide
 * fades the shade before OnHidden destroys the screen and runs OnHide.
 */
using System;
using DG.Tweening;
using Telretor.Application;
using Telretor.Application.Misc.Buttons;
using Telretor.Application.Popups;
using Telretor.Broker;
using Telretor.Entities;
using Telretor.Platform;

namespace Telretor.Application.Screens
{
    public class More : Screen
    {
        /// <summary>
        /// Serializable so Unity can fill these references. The sound, music and vibration Switches
        /// show whatever state the Update methods assign, with false passed as the second argument
        /// of ChangeState.
        /// </summary>
        [Serializable]
        public struct Buttons
        {
            public Button facebook;
            public Button twitter;
            public Button instagram;
            public Button services;
            public Button restore;
            public Button ad;
            public Button rate;
            public Button close;
            public Switch sound;
            public Switch music;
            public Switch vibration;
        }
        [Serializable]
        public struct Texts
        {
            public Text title;
            public Text sound;
            public Text music;
            public Text vibration;
        }
        [UnityEngine.Header("More references")]
        public Buttons buttons;
        public Texts texts;

        [UnityEngine.Header("More references")]
        public Node panel;
        public Node extraFirst;
        public Node extraSecond;
        public Node shade;
        public Node overlay;

        public virtual void OpenFacebookPage()
        {
            Media.OpenFacebook();
        }

        /// <summary>
        /// Called from the close button's Finish step in CustomShow, so the button accepts taps
        /// only after its drop-in move has ended.
        /// </summary>
        private void EnableClose()
        {
            buttons.close.SetInteractions(true);
        }

        /// <summary>
        /// On failure plays a 0.4 s horizontal shake of four 0.1 s moves. The offsets +10, -20, +20
        /// and -10 add up to zero, so the button ends where it started.
        /// </summary>
        private void OnServicesResult(bool b)
        {
            if (!b)
            {
                buttons.services.Sequence(buttons.services.MoveBy(0.1f, 10, 0).SetEase(Ease.InSine), buttons.services.MoveBy(0.1f, -20, 0).SetEase(Ease.InSine), buttons.services.MoveBy(0.1f, 20, 0).SetEase(Ease.InSine), buttons.services.MoveBy(0.1f, -10, 0).SetEase(Ease.InSine));
            }
        }

        /// <summary>
        /// Fades the shade to 0 over 0.1 s and calls OnHidden only in the Finish step, so the
        /// screen is destroyed after the fade rather than during it.
        /// </summary>
        public override bool CustomHide()
        {
            this.shade.Sequence(this.shade.Fade(0.1f, 0), this.shade.Finish(() => this.OnHidden()));
            return true;
        }

        private void EnableFacebook()
        {
            buttons.facebook.SetInteractions(true);
        }
        public virtual void OnMusic()
        {
            Telretor.Audio.Music.ChangeState();
        }

        public virtual void OnServices()
        {
            // Same call as ShowServices. On failure OnServicesResult shakes the services button,
            // and on success it does nothing.
            bkk.ii.process.Show(Process.EType.SERVICES, OnServicesResult, string.Empty);
        }
        /// <summary>
        /// Reads global ad, sound, music, vibration and rate state again on every call. CustomShow
        /// calls it last, so the controls match the current settings as soon as the screen opens.
        /// </summary>
        public virtual void UpdateButtons()
        {
            UpdateAd();
            UpdateSound();
            UpdateMusic();
            UpdateVibration();
            this.UpdateRate();
            // Without vibration support the label and the switch are both destroyed, so the state
            // set by UpdateVibration just above is never shown.
            if (Vibration.Support())
            {
                this.texts.vibration.Create(true);
                this.buttons.vibration.Create(true);
            }
            else
            {
                this.texts.vibration.Destroy(true);
                this.buttons.vibration.Destroy(true);
            }
        }
        public virtual void OnMediations()
        {
            Ad.Show(Ad.__n00b8267c50cdb963ba430e6b.APP, null, null);
        }
        public virtual void OnTwitter()
        {
            Media.OpenTwitter();
        }

        private void EnableTwitter()
        {
            buttons.twitter.SetInteractions(true);
        }

        public virtual void OnInstagram()
        {
            Media.OpenInstagram();
        }
        public override void OnShow()
        {
            base.OnShow();

        }
        /// <summary>
        /// Every element is created and given its start position and alpha before its tween begins,
        /// so nothing appears briefly at a stale position.
        /// </summary>
        public override bool CustomShow()
        {
            base.Create(true);
            this.shade.Create(true);
            // The shade starts fully transparent and reaches 1 over 0.2 s. OnShow runs only once
            // that fade completes.
            this.shade.SetFade(0);
            this.shade.Sequence(this.shade.Fade(0.2f, 1), this.shade.Finish(() => OnShow()));//станет видим, возможность закрыть окно
            this.panel.Create(true);
            // The panel starts at y=400 and is moved with an OutElastic ease over 0.6 s, so it
            // overshoots before it settles.
            this.panel.SetPosition(0, 400);
            this.panel.Sequence(this.panel.Move(0.6f, 0.0f, 90f, 0f).SetEase(Ease.OutElastic, 0, 0.6f));
            this.texts.title.Create(true);
            // Title and close button start at y=90 and each move by -245, ending at y=-155 within
            // the same 0.6 s as the panel.
            this.texts.title.SetPosition(0, 90.0f);
            this.texts.title.Sequence(this.texts.title.MoveBy(0.6f, 0.0f, -245f).SetEase(Ease.OutElastic, 0, 0.6f));
            this.buttons.close.Create(true);
            this.buttons.close.SetPosition(110, 90.0f);
            this.buttons.close.Sequence(this.buttons.close.MoveBy(0.6f, 0.0f, -245f).SetEase(Ease.OutElastic, 0, 0.6f), this.buttons.close.Finish(() => EnableClose()));
            this.buttons.facebook.Create(true);
            // Stopping leftover tweens from a previous show keeps them from fighting the new
            // position and fade set just after.
            this.buttons.facebook.StopTweens();
            this.buttons.facebook.SetPosition(-150, 270.0f);
            this.buttons.facebook.SetFade(0);
            // Spawn runs two sequences side by side: a 0.2 s fade to alpha 1 and a 0.6 s rise of
            // 100 (y 270 to 370). Only the rise's Finish turns on interaction.
            this.buttons.facebook.Spawn(this.buttons.facebook.Sequence(this.buttons.facebook.Delay(0.0f), this.buttons.facebook.Fade(0.2f, 1f).SetEase(Ease.InOutSine)), this.buttons.facebook.Sequence(this.buttons.facebook.Delay(0.0f), this.buttons.facebook.MoveBy(0.6f, 0.0f, 100f).SetEase(Ease.OutElastic, 0, 0.6f), this.buttons.facebook.Finish(() => EnableFacebook())));
            this.buttons.twitter.Create(true);
            this.buttons.twitter.StopTweens();
            this.buttons.twitter.SetPosition(0, 270.0f);
            this.buttons.twitter.SetFade(0);
            // Twitter and Instagram repeat the pattern with 0.1 s and 0.2 s delays, which gives a
            // left-to-right stagger across x = -150, 0 and 150.
            this.buttons.twitter.Spawn(this.buttons.twitter.Sequence(this.buttons.twitter.Delay(0.1f), this.buttons.twitter.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0, 0.6f)), this.buttons.twitter.Sequence(this.buttons.twitter.Delay(0.1f), this.buttons.twitter.MoveBy(0.6f, 0.0f, 100f).SetEase(Ease.OutElastic, 0, 0.6f), this.buttons.twitter.Finish(() => EnableTwitter())));
            this.buttons.instagram.Create(true);
            this.buttons.instagram.StopTweens();
            this.buttons.instagram.SetPosition(150, 270.0f);
            this.buttons.instagram.SetFade(0);
            this.buttons.instagram.Spawn(this.buttons.instagram.Sequence(this.buttons.instagram.Delay(0.2f), this.buttons.instagram.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0, 0.6f)), this.buttons.instagram.Sequence(this.buttons.instagram.Delay(0.2f), this.buttons.instagram.MoveBy(0.6f, 0.0f, 100f).SetEase(Ease.OutElastic, 0, 0.6f), this.buttons.instagram.Finish(() => EnableInstagram())));
            UpdateButtons();
            return true;
        }
        /// <summary>
        /// Destroys the rate button when bkk.ib.ku.lk is below 5. At 5 or more the button is left
        /// as it is, and nothing here creates it again.
        /// </summary>
        private void UpdateRate()
        {
            if (bkk.ib.ku.lk < 5)
            {
                buttons.rate.Destroy(true);
            }
        }
        public virtual void OnAd()
        {
            // Passes "0" as the process argument. OnAdPurchased then either disables ads and
            // refreshes the button or shakes it.
            bkk.ii.process.Show(Process.EType.PURCHASE, OnAdPurchased, "0");
        }

        /// <summary>
        /// Success returns early. Failure plays the same zero-sum shake used for the services and
        /// ad buttons.
        /// </summary>
        private void OnRestoreResult(bool b)
        {
            if (b)
            {
                return;
            }
            this.buttons.restore.Sequence(this.buttons.restore.MoveBy(0.1f, 10, 0).SetEase(Ease.InSine), this.buttons.restore.MoveBy(0.1f, -20, 0).SetEase(Ease.InSine), this.buttons.restore.MoveBy(0.1f, 20, 0).SetEase(Ease.InSine), this.buttons.restore.MoveBy(0.1f, -10, 0).SetEase(Ease.InSine));
        }
        public virtual void OnRestore()
        {
            bkk.ii.process.Show(Process.EType.PURCHASE_RESTORE, OnRestoreResult, string.Empty);
        }

        /// <summary>
        /// OnClose passes this to Hide. It puts the Controller state back to NONE with argument 0.
        /// </summary>
        private void OnClosed()
        {
            bkk.ChangeState(Controller.e.NONE, 0);
        }
        public virtual void OnClose()
        {
            Hide(OnClosed);
        }

        public virtual void ShowServices()
        {
            bkk.ii.process.Show(Process.EType.SERVICES, OnServicesResult, string.Empty);
        }

        private static void VibrateMedium()
        {
            Vibration.Vibrate(Vibration.__n82da736b64ae1837c994220e.MEDIUM);
        }

        public virtual void OpenInstagramPage()
        {
            Media.OpenInstagram();
        }

        private static void VibrateFast()
        {
            Vibration.Vibrate(Vibration.__n82da736b64ae1837c994220e.FAST);
        }

        /// <summary>
        /// Calls base.OnHide and destroys the social buttons and overlay. Unlike OnHide, it passes
        /// false for Instagram and the overlay.
        /// </summary>
        public override void __n9e8e3aac95e85501c384ae68()
        {
            base.OnHide();
            buttons.facebook.Destroy(true);
            buttons.twitter.Destroy(true);
            buttons.instagram.Destroy(false);
            overlay.Destroy(false);
        }

        public virtual void OnRate()
        {
            Media.OpenReview();
        }

        /// <summary>
        /// Нажатие для кнопки вибрации, которая является Switch
        /// Меняем состояние вибрации
        /// Для ВКЛ нажатия сделана задержка между вибрациями
        /// FAST, MEDIUM - активно при включении  вибрации
        /// </summary>
        public virtual void OnVibration()
        {
            // The state is switched first, so the switch below reads the new value. Turning
            // vibration on gives feedback, FAST at once and then MEDIUM after 0.1 s. Turning it
            // off stays silent.
            Vibration.ChangeState();
            switch (Vibration.__ne168ea6028c828bb161e532e)
            {
                case Vibration.__n420f98d86911c5b8db21220c.ON://состояние вибрации
                    this.bkk.Sequence(this.bkk.Delay(0), this.bkk.Finish(VibrateFast), this.bkk.Delay(0.1f), this.bkk.Finish(VibrateMedium));
                    break;
                case Vibration.__n420f98d86911c5b8db21220c.OFF://состояние вибрации
                    break;
            }
        }
        /// <summary>
        /// The social buttons and overlay are destroyed here on top of the base teardown, so the
        /// next CustomShow creates them again from scratch.
        /// </summary>
        public override void OnHide()
        {
            base.OnHide();
            buttons.facebook.Destroy(true);
            buttons.twitter.Destroy(true);
            buttons.instagram.Destroy(true);
            overlay.Destroy(true);
        }

        /// <summary>
        /// Runs from the shade's Finish step. It destroys the screen node first, then OnHide tears
        /// down the buttons and overlay.
        /// </summary>
        private void OnHidden()
        {
            Destroy(true);
            OnHide();
        }

        /// <summary>
        /// Нажатие для кнопки звука, которая является Switch
        /// Меняем состояние звука
        /// </summary>
        public virtual void OnSound()
        {
            Telretor.Audio.Sound.ChangeState();
        }
        /// <summary>
        /// Builds a sequence from a six-slot array. Slot 1 fades the shade, slot 2 calls OnHidden,
        /// and the other slots stay null.
        /// </summary>
        public override bool __n9c32a3fae6f1c589db92b27c()
        {
            var tweens = new Tween[] { null, this.shade.Fade(1852, 804), null, null, null, null };
            tweens[2] = this.shade.Finish(OnHidden);
            this.shade.Sequence(tweens);
            return true;
        }

        /// <summary>
        /// Если музыка включена - показать вкл
        /// Если выключена - показать выкл
        /// </summary>
        protected virtual void UpdateMusic()
        {
            // A state other than ON or OFF falls through both cases and leaves the music switch
            // unchanged.
            switch (Telretor.Audio.Music.__ne168ea6028c828bb161e532e)//состояние музыки
            {
                case Telretor.Audio.Music.__n5ab1085b4aff56b020824608.ON://вкл
                    buttons.music.ChangeState(Switch.State.ENABLE, false);
                    break;
                case Telretor.Audio.Music.__n5ab1085b4aff56b020824608.OFF://выкл
                    buttons.music.ChangeState(Switch.State.DISABLE, false);
                    break;
            }
        }
        public virtual void ShowRestoreWithMusic()
        {
            bkk.ii.process.Show(Process.EType.PURCHASE_RESTORE, OnAdPurchased, "Android Native Audio/Music Native.ogg");
        }
        /// <summary>
        /// Если отключен показать выключен
        /// Если включен показать включен
        /// </summary>
        protected virtual void UpdateVibration()
        {
            // As with music, only ON and OFF change the switch, and any other state leaves it as
            // it was.
            switch (Vibration.__ne168ea6028c828bb161e532e)
            {
                case Vibration.__n420f98d86911c5b8db21220c.ON://включен
                    buttons.vibration.ChangeState(Switch.State.ENABLE, false);
                    break;
                case Vibration.__n420f98d86911c5b8db21220c.OFF://выключен
                    buttons.vibration.ChangeState(Switch.State.DISABLE, false);
                    break;
            }
        }

        public virtual void OnFacebook()
        {
            Media.OpenFacebook();
        }

        /// <summary>
        /// Если отключен показать выключен
        /// Если включен показать включен
        /// </summary>
        protected virtual void UpdateSound()
        {
            // Maps the sound state onto the switch the same way. Sound changes made elsewhere show
            // up the next time UpdateButtons runs.
            switch (Telretor.Audio.Sound.__ne168ea6028c828bb161e532e)
            {
                case Telretor.Audio.Sound.__n0c8365de06ea0623a402b4ef.ON://включен
                    buttons.sound.ChangeState(Switch.State.ENABLE, false);
                    break;
                case Telretor.Audio.Sound.__n0c8365de06ea0623a402b4ef.OFF://выключен
                    buttons.sound.ChangeState(Switch.State.DISABLE, false);
                    break;
            }
        }
        public virtual void OpenInstagramProfile()
        {
            Media.OpenInstagram();
        }

        private void EnableInstagram()
        {
            buttons.instagram.SetInteractions(true);
        }
        /// <summary>
        /// Если реклама есть показать квадратик включен
        /// Если рекламы нет показать квадратик выключен
        /// Обозначать серыми
        /// </summary>
        protected virtual void UpdateAd()
        {
            // ON turns on taps and tints the button full red, about 0.73 green and no blue. OFF
            // blocks taps and sets all three channels to about 0.49, which gives grey.
            switch (Ad.__ne168ea6028c828bb161e532e)
            {
                case Ad.__n6979c6480466e908796bb26e.ON://есть
                    buttons.ad.SetInteractions(true);
                    buttons.ad.SetColor(1, 0.7254902f, 0, 1f);
                    break;
                case Ad.__n6979c6480466e908796bb26e.OFF://нет
                    buttons.ad.SetInteractions(false);
                    buttons.ad.SetColor(0.4862745f, 0.4862745f, 0.4862745f, 1f);
                    break;
            }
        }

        /// <summary>
        /// On success ads are disabled and UpdateAd runs again, so the button greys out and blocks
        /// taps once Ad's state reads OFF. On failure the ad button shakes instead.
        /// </summary>
        private void OnAdPurchased(bool b)
        {
            if (b)
            {
                Ad.Disable();
                UpdateAd();
            }
            else
            {
                buttons.ad.Sequence(buttons.ad.MoveBy(0.1f, 10, 0).SetEase(Ease.InSine), buttons.ad.MoveBy(0.1f, -20, 0).SetEase(Ease.InSine), buttons.ad.MoveBy(0.1f, 20, 0).SetEase(Ease.InSine), buttons.ad.MoveBy(0.1f, -10, 0).SetEase(Ease.InSine));
            }
        }
    }
}
