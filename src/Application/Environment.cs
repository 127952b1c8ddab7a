using DG.Tweening;
using Telretor.Application.Entities;
using Telretor.Application.Misc;
using Telretor.Application.Popups;
using Telretor.Application.Screens;
using Telretor.Platform;
using System;
using UnityEngine;

namespace Telretor.Application
{
    /// <summary>
    /// Screen flow for the play area: each state change shows its screen and forwards the event to
    /// the subsystems under ql, in a fixed order.
    /// </summary>
    public class Environment : Entity 
    {
        [Header("Environment references")]
        public Node main;
        public Node background;
        public Node tint;
        public Node content;

        [Header("Environment audio references")]
        public Environment.Audio sounds;

        [Header("Environment settings")]
        public Environment.Scheme[] schemes;

        public Environment.Indexes indexes;

        public virtual void OnRevive()
        {
            ql.ih.revive.Show(OnReviveShown);
            ql.hz.OnRevive();
            ql.hy.mission.OnRevive();
            ql.ic.OnRevive();
            ql.ia.OnRevive();
            ql.ib.OnRevive();
        }

        protected override void Update() { base.Update(); }

        public virtual void OnWheel()
        {
            ql.ih.wheel.Show(OnWheelShown);
            ql.hz.OnWheel();
            ql.hy.mission.OnWheel();
            ql.ic.OnWheel();
            ql.ia.OnWheel();
            ql.ib.OnWheel();
        }

        /// <summary>
        /// Subsystems hear of the loss first; the game screen is hidden only after a 0.1 delay, and
        /// OnLoseHidden then picks revive or finish.
        /// </summary>
        public virtual void OnLose()
        {
            ql.hz.OnLose();
            ql.hy.songs.OnLose();
            ql.ib.OnLose();
            ql.ia.OnLose();
            ql.ih.game.OnLose();
            ql.ic.OnLose();
            this.Sequence(new Tween[] { Tweener_Delay.Delay(this, 0.1), Tweener_Misc.Finish(this, OnLoseDelayed) });
        }

        public virtual void UpdateWheel()
        {
            ql.hz.UpdateWheel();
            ql.ic.UpdateWheel();
            ql.ia.UpdateWheel();
            ql.ib.UpdateWheel();
        }

        public virtual void RandomColor() { }

        public virtual Color GetColor(float b)
        {
            ColorHSL color = ColorHSL.FromColor(GetColor());
            color.l = 1f;
            return ColorHSL.ToColor(color);
        }

        public virtual void UpdateCapture()
        {
            ql.hz.UpdateCapture();
            ql.ic.UpdateCapture();
            ql.ia.UpdateCapture();
            ql.ib.UpdateCapture();
        }

        private static void OnCaptureShown() { }

        private void UpdateProcess(bool b)
        {
            // True shows the process screen and false hides it; Ad.OnFinish is handed this as its
            // callback.
            if (b)
            {
                ql.ii.process.Show(null);
            }
            else
            {
                ql.ii.process.Hide(null);
            }
        }

        private void OnGameShown()
        {
            Ad.OnGame(null, null);
            ql.hz.OnGame();
            ql.ih.game.OnStageFinish();
        }

        private void OnPromotionShown()
        {
            ql.hz.OnPromotion();
            ql.hy.mission.OnPromotion();
            ql.ic.OnPromotion();
            ql.ia.OnPromotion();
            ql.ib.OnPromotion();
        }

        public virtual void OnResume()
        {
            Node_Pause.Resume(ql.hx.main);
            Node_Pause.Resume(ql.hz);
            ql.ig.Resume();
            ql.hy.songs.Resume();
            if (ql.ik == Controller.e.GAME)
            {
                ql.ih.game.OnResume();
            }
        }

        public virtual void UpdateStore()
        {
            ql.hz.UpdateStore();
            ql.ic.UpdateStore();
            ql.ia.UpdateStore();
            ql.ib.UpdateStore();
        }

        public Environment() { }

        public virtual void UpdatePromotion()
        {
            ql.hz.UpdatePromotion();
            ql.ic.UpdatePromotion();
            ql.ia.UpdatePromotion();
            ql.ib.UpdatePromotion();
        }

        /// <summary>
        /// ql.ik goes back to NONE before GAME is entered again; OnFinishAd does the same.
        /// </summary>
        private void OnGameHidden()
        {
            ql.ik = Controller.e.NONE;
            ql.ChangeState(Controller.e.GAME, 0);
        }

        /// <summary>
        /// The promotion screen is shown only from the process callback, so the process screen
        /// always comes first.
        /// </summary>
        public virtual void OnPromotion()
        {
            ql.ii.process.Show(Process.ax.PROMOTION, OnPromotionProcess, string.Empty);
        }

        private static void OnMoreShown() { }

        /// <summary>
        /// The start colour is set at once rather than tweened.
        /// </summary>
        protected override void OnStart() { UpdateColor(false); }

        public void UpdateColor(bool b = true)
        {
            if (b)
            {
                Tweener_Color.Color(tint, 1, ql.ie.GetColor().r, ql.ie.GetColor().g, ql.ie.GetColor().b, 0);
            }
            else
            {
                Node_Color.SetColor(tint, ql.ie.GetColor().r, ql.ie.GetColor().g, ql.ie.GetColor().b, 0);
            }
        }

        public virtual void UpdateRent()
        {
            ql.hz.UpdateRent();
            ql.ic.UpdateRent();
            ql.ia.UpdateRent();
            ql.ib.UpdateRent();
        }

        public virtual void Reset() { ql.Reset(); }

        public virtual void UpdateRevive()
        {
            ql.hz.UpdateRevive();
            ql.ic.UpdateRevive();
            ql.ia.UpdateRevive();
            ql.ib.UpdateRevive();
        }

        public virtual void OnMissionComplete() { ql.hy.notifications.Show(ControllerNotifications.f.MISSION); }

        public virtual void UpdatePrepare()
        {
            ql.hz.UpdatePrepare();
            ql.ic.UpdatePrepare();
            ql.ia.UpdatePrepare();
            ql.ib.UpdatePrepare();
        }

        public virtual void OnPause()
        {
            Node_Pause.Pause(ql.hx.main);
            Node_Pause.Pause(ql.hz);
            ql.ig.Pause();
            ql.ia.UpdateGame();
            ql.hy.songs.OnPause();
            // The pause screen and the game's own pause run only while ql.ik is GAME; the nodes,
            // ql.ig and the songs pause in every state.
            if (ql.ik == Controller.e.GAME)
            {
                ql.ih.game.OnPause(false);
                ql.ii.pause.Show(null);
            }
        }

        public virtual void OnPrepare() { UpdateIndexes(); }

        public virtual void OnRent()
        {
            ql.hz.OnRent();
            ql.hy.mission.OnRent();
            ql.ic.OnRent();
            ql.ia.OnRent();
            ql.ib.OnRent();
        }

        public virtual void UpdateMenu()
        {
            ql.hz.UpdateMenu();
            ql.ic.UpdateMenu();
            ql.ia.UpdateMenu();
            ql.ib.UpdateMenu();
        }

        public virtual void OnFinish()
        {
            // Content returns to the origin and ql.hx.main's tweens stop before the finish branch
            // is chosen.
            Node_Position.SetPosition(content, 0, 0, 0);
            ql.hx.main.StopTweens(false);
            ql.ia.OnFinish();
            ql.ib.OnFinish();
            Controller.e state = ql.il;
            // Only when ql.il is REVIVE or GAME does the ad run; its result restarts the round
            // through OnFinishAd, and UpdateProcess shows or hides the process screen meanwhile.
            if (state != Controller.e.REVIVE && state != Controller.e.GAME)
            {
                ql.ih.finish.Show(null);
            }
            else
            {
                Ad.OnFinish(OnFinishAd, UpdateProcess);
            }
        }

        public virtual void OnRestart()
        {
            ql.hy.songs.Reset();
            ql.ie.Reset();
            ql.ic.Reset();
            // The restart finishes in OnGameHidden, once the game screen is hidden.
            ql.ih.game.Hide(OnGameHidden);
        }

        private static void OnStoreShown() { }

        public virtual void OnCapture()
        {
            ql.ih.capture.Show(OnCaptureShown);
            ql.hz.OnCapture();
            ql.hy.mission.OnCapture();
            ql.ic.OnCapture();
            ql.ia.OnCapture();
            ql.ib.OnCapture();
        }

        private static void OnWheelShown() { }

        /// <summary>
        /// The bool is not read, so the round restarts whatever the ad reports.
        /// </summary>
        private void OnFinishAd(bool b)
        {
            ql.hy.songs.Reset();
            ql.ie.Reset();
            ql.ic.Reset();
            ql.ik = Controller.e.NONE;
            ql.ChangeState(Controller.e.GAME, 0);
        }

        public virtual void OnBest() { ql.hy.notifications.Show(ControllerNotifications.f.SCORE); }

        private void OnLoseDelayed() { ql.ih.game.Hide(OnLoseHidden); }

        public virtual void UpdateMore()
        {
            ql.hz.UpdateMore();
            ql.ic.UpdateMore();
            ql.ia.UpdateMore();
            ql.ib.UpdateMore();
        }

        public virtual void OnGame()
        {
            ql.ic.OnLose();
            Node_Position.SetPosition(content, 0, 0, 0);
            Node_Position.SetPositionY(ql.hx.parent, 0);
            // While paused only the positions are reset; the round is neither started nor
            // continued.
            if (!ql.IsPause())
            {
                ql.ie.main.Sequence(new Tween[] { Tweener_Color.Fade(ql.ie.main, 0.5, 0) });
                // A fresh round resets, recolours at once and draws new indexes. Coming from
                // REVIVE, none of that runs, so the current ball, plate and song carry on.
                if (ql.il != Controller.e.REVIVE)
                {
                    Reset();
                    UpdateColor(false);
                    UpdateIndexes();
                    ql.ia.OnGame();
                    ql.ib.OnGame();
                    ql.ic.OnGame();
                }
                else
                {
                    ql.hz.OnContinual();
                    ql.hy.songs.OnGame();
                    ql.ic.tu.plate.tx = true;
                }
                ql.ih.game.Show(OnGameShown);
            }
        }

        public virtual void UpdateSong() { }

        private static void OnReviveShown() { }

        public virtual void OnMore()
        {
            ql.ih.more.Show(OnMoreShown);
            ql.hz.OnMore();
            ql.hy.mission.OnMore();
            ql.ic.OnMore();
            ql.ia.OnMore();
            ql.ib.OnMore();
        }

        public virtual Color GetColor() { return GetScheme().ball; }

        public virtual void UpdateFinish()
        {
            ql.hz.UpdateFinish();
            ql.ic.UpdateFinish();
            ql.ia.UpdateFinish();
            ql.ib.UpdateFinish();
        }

        /// <summary>
        /// A selected index of 2001 means random: the active index is drawn from the store each
        /// time this runs, otherwise it equals the selected one.
        /// </summary>
        public virtual void UpdateIndexes()
        {
            indexes.ball = ql.hy.store.GetCurrentIndex(Item.am.BALL);
            indexes.song = ql.hy.store.GetCurrentIndex(Item.am.SONG);
            indexes.songActive = indexes.song;
            if (indexes.ball == 2001)
            {
                indexes.ballActive = ql.hy.store.GetRandomIndex(Item.am.BALL, true);
            }
            else
            {
                indexes.ballActive = indexes.ball;
            }
            // The plate uses the same 2001 rule as the ball.
            if (indexes.plate == 2001)
            {
                indexes.plateActive = ql.hy.store.GetRandomIndex(Item.am.PLATE, true);
            }
            else
            {
                indexes.plateActive = indexes.plate;
            }
        }

        public virtual void UpdateGame()
        {
            ql.hz.UpdateGame();
            ql.ic.UpdateGame();
            ql.ia.UpdateGame();
            ql.ib.UpdateGame();
        }

        public virtual void OnEndLess() { ql.hy.notifications.Show(ControllerNotifications.f.ENDLESS); }

        /// <summary>
        /// An out-of-range plate value falls back to scheme 0; with 3 schemes, -1 or 3 both give
        /// schemes[0]. The array must therefore hold at least one scheme.
        /// </summary>
        public virtual Scheme GetScheme()
        {
            int index = ql.ic.tu.plate.uq;
            if (index < 0 || index > schemes.Length - 1)
            {
                index = 0;
            }
            return schemes[index];
        }

        public virtual void OnMenu() { UpdateIndexes(); }

        private void OnLoseHidden()
        {
            // Revive is offered only when Internet.Status() is not 0; otherwise ql.ib.kw is
            // cleared and the round goes straight to FINISH.
            if (Internet.Status() != 0)
            {
                ql.ChangeState(Controller.e.REVIVE, 0);
            }
            else
            {
                ql.ib.kw = false;
                ql.ChangeState(Controller.e.FINISH, 0);
            }
        }

        private void OnPromotionProcess(bool b) { ql.ih.promotion.Show(OnPromotionShown); }

        public virtual void OnSong() { }

        public virtual void OnStore()
        {
            ql.ih.store.Show(OnStoreShown);
            ql.hz.OnStore();
            ql.hy.mission.OnStore();
            ql.hy.songs.OnStore();
            ql.ic.OnStore();
            ql.ia.OnStore();
            ql.ib.OnStore();
        }

        [Serializable]
        public struct Audio
        {
            public AudioSource menu;
        }

        [Serializable]
        public struct Scheme
        {
            public Color ball;
            public Color ballEmission;
            public Color collision;
            public Color trail;
            public Color effect;
        }

        /// <summary>
        /// Not marked Serializable, so Unity neither saves nor shows these values in the inspector.
        /// </summary>
        public struct Indexes
        {
            public int ball;
            public int plate;
            public int ballActive;
            public int plateActive;
            public int song;
            public int songActive;
        }
    }
}
