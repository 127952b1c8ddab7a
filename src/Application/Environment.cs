/*
 * Routes game-flow events to the controller's subsystems. Most On* handlers show a popup through
 * controller.ih and then call the matching handler on hz, hy.mission, ic, ia and ib. Update*
 * refresh methods forward to hz, ic, ia and ib in that order. Losing is a callback chain: OnLose
 * waits 0.1 in a tween sequence, hides the game popup, and OnLoseHidden then chooses the mission
 * reward, REVIVE or FINISH. A new round resets state, reloads the item indexes from the store and
 * recolors the tint node from controller.ie, while colors come from the schemes array picked by
 * controller.ic.tu.plate.uq.
 */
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
    public class Environment : Entity 
    {
        [Header("Environment references")]
        public Node main;
        public Node background;
        /// <summary>
        /// Recolored by UpdateColor from controller.ie.GetColor(), once at start and on every fresh
        /// round.
        /// </summary>
        public Node tint;
        /// <summary>
        /// Moved back to the origin by OnFinish and by OnGame.
        /// </summary>
        public Node content;

        [Header("Environment audio references")]
        public Environment.Audio sounds;

        [Header("Environment settings")]
        public Environment.Scheme[] schemes;

        public Environment.Indexes indexes;

        /// <summary>
        /// Shows the revive popup with an empty completion callback, then notifies hz, hy.mission,
        /// ic, ia and ib in that order; OnWheel, OnCapture and OnMore follow the same shape.
        /// </summary>
        public virtual void OnRevive()
        {
            controller.ih.revive.Show(OnReviveShown);
            controller.hz.OnRevive();
            controller.hy.mission.OnRevive();
            controller.ic.OnRevive();
            controller.ia.OnRevive();
            controller.ib.OnRevive();
        }

        protected override void Update() { base.Update(); }

        public virtual void OnWheel()
        {
            controller.ih.wheel.Show(OnWheelShown);
            controller.hz.OnWheel();
            controller.hy.mission.OnWheel();
            controller.ic.OnWheel();
            controller.ia.OnWheel();
            controller.ib.OnWheel();
        }

        public virtual void OnLose()
        {
            controller.hz.OnLose();
            controller.hy.songs.OnLose();
            controller.ib.OnLose();
            controller.ia.OnLose();
            controller.ih.game.OnLose();
            controller.ic.OnLose();
            // The 0.1 delay and OnLoseDelayed run in sequence, so the game popup is hidden only
            // after every subsystem above has handled the loss.
            this.Sequence(new Tween[] { Tweener_Delay.Delay(this, 0.1), Tweener_Misc.Finish(this, OnLoseDelayed) });
        }

        /// <summary>
        /// Refreshes hz, ic, ia and ib in that order. UpdateCapture, UpdateStore, UpdatePromotion,
        /// UpdateRent, UpdateRevive, UpdatePrepare, UpdateMenu, UpdateFinish, UpdateMore and
        /// UpdateGame use the same order.
        /// </summary>
        public virtual void UpdateWheel()
        {
            controller.hz.UpdateWheel();
            controller.ic.UpdateWheel();
            controller.ia.UpdateWheel();
            controller.ib.UpdateWheel();
        }

        public virtual void RandomColor() { }

        /// <summary>
        /// Converts the scheme's ball color to ColorHSL, replaces its l component with b and
        /// converts back, so only that one component differs from GetColor().
        /// </summary>
        public virtual Color GetColor(float b)
        {
            ColorHSL color = ColorHSL.FromColor(GetColor());
            color.l = b;
            return ColorHSL.ToColor(color);
        }

        public virtual void UpdateCapture()
        {
            controller.hz.UpdateCapture();
            controller.ic.UpdateCapture();
            controller.ia.UpdateCapture();
            controller.ib.UpdateCapture();
        }

        private static void OnCaptureShown() { }

        /// <summary>
        /// Callback handed to Ad.OnFinish: true shows the process popup, false hides it.
        /// </summary>
        private void UpdateProcess(bool b)
        {
            if (b)
            {
                controller.ii.process.Show(null);
            }
            else
            {
                controller.ii.process.Hide(null);
            }
        }

        /// <summary>
        /// Runs once the game popup shown by OnGame has appeared: informs Ad and hz, then calls
        /// OnStageFinish on the game popup.
        /// </summary>
        private void OnGameShown()
        {
            Ad.OnGame(null, null);
            controller.hz.OnGame();
            controller.ih.game.OnStageFinish();
        }

        /// <summary>
        /// Last link of the chain OnPromotion, OnPromotionProcess, OnPromotionShown; only at this
        /// point are hz, hy.mission, ic, ia and ib told about the promotion.
        /// </summary>
        private void OnPromotionShown()
        {
            controller.hz.OnPromotion();
            controller.hy.mission.OnPromotion();
            controller.ic.OnPromotion();
            controller.ia.OnPromotion();
            controller.ib.OnPromotion();
        }

        /// <summary>
        /// Undoes OnPause for hx.main, hz, ig and songs. The game popup is resumed only while ik is
        /// GAME.
        /// </summary>
        public virtual void OnResume()
        {
            Node_Pause.Resume(controller.hx.main);
            Node_Pause.Resume(controller.hz);
            controller.ig.Resume();
            controller.hy.songs.Resume();
            if (controller.ik == Controller.e.GAME)
            {
                controller.ih.game.OnResume();
            }
        }

        public virtual void UpdateStore()
        {
            controller.hz.UpdateStore();
            controller.ic.UpdateStore();
            controller.ia.UpdateStore();
            controller.ib.UpdateStore();
        }

        public Environment() { }

        public virtual void UpdatePromotion()
        {
            controller.hz.UpdatePromotion();
            controller.ic.UpdatePromotion();
            controller.ia.UpdatePromotion();
            controller.ib.UpdatePromotion();
        }

        /// <summary>
        /// Callback of the game popup hide in OnRestart. ik is set to NONE before ChangeState(GAME,
        /// 0), and OnPause and OnResume test ik against GAME.
        /// </summary>
        private void OnGameHidden()
        {
            controller.ik = Controller.e.NONE;
            controller.ChangeState(Controller.e.GAME, 0);
        }

        /// <summary>
        /// Opens a PROMOTION process first; its callback OnPromotionProcess then shows the
        /// promotion popup.
        /// </summary>
        public virtual void OnPromotion()
        {
            controller.ii.process.Show(Process.EType.PROMOTION, OnPromotionProcess, string.Empty);
        }

        private static void OnMoreShown() { }

        /// <summary>
        /// On start the tint is set at once, with no tween.
        /// </summary>
        protected override void OnStart() { UpdateColor(false); }

        /// <summary>
        /// True animates the tint through Tweener_Color, false sets it directly through Node_Color.
        /// Both use r, g and b of controller.ie.GetColor() and pass 0 as the last value.
        /// </summary>
        public void UpdateColor(bool b = true)
        {
            if (b)
            {
                Tweener_Color.Color(tint, 1, controller.ie.GetColor().r, controller.ie.GetColor().g, controller.ie.GetColor().b, 0);
            }
            else
            {
                Node_Color.SetColor(tint, controller.ie.GetColor().r, controller.ie.GetColor().g, controller.ie.GetColor().b, 0);
            }
        }

        public virtual void UpdateRent()
        {
            controller.hz.UpdateRent();
            controller.ic.UpdateRent();
            controller.ia.UpdateRent();
            controller.ib.UpdateRent();
        }

        /// <summary>
        /// OnGame calls this on every round that does not come from REVIVE.
        /// </summary>
        public virtual void Reset() { controller.Reset(); }

        public virtual void UpdateRevive()
        {
            controller.hz.UpdateRevive();
            controller.ic.UpdateRevive();
            controller.ia.UpdateRevive();
            controller.ib.UpdateRevive();
        }

        /// <summary>
        /// Mission, best-score and endless events each only show their own notification kind.
        /// </summary>
        public virtual void OnMissionComplete() { controller.hy.notifications.Show(ControllerNotifications.f.MISSION); }

        public virtual void UpdatePrepare()
        {
            controller.hz.UpdatePrepare();
            controller.ic.UpdatePrepare();
            controller.ia.UpdatePrepare();
            controller.ib.UpdatePrepare();
        }

        /// <summary>
        /// Freezes the nodes hx.main and hz, pauses ig and songs, and runs ia.UpdateGame. The game
        /// popup is paused and the pause popup shown only when ik is GAME.
        /// </summary>
        public virtual void OnPause()
        {
            Node_Pause.Pause(controller.hx.main);
            Node_Pause.Pause(controller.hz);
            controller.ig.Pause();
            controller.ia.UpdateGame();
            controller.hy.songs.OnPause();
            if (controller.ik == Controller.e.GAME)
            {
                controller.ih.game.OnPause(false);
                controller.ii.pause.Show(null);
            }
        }

        public virtual void OnPrepare() { UpdateIndexes(); }

        /// <summary>
        /// Unlike the other On* handlers, shows no popup and only notifies the subsystems.
        /// </summary>
        public virtual void OnRent()
        {
            controller.hz.OnRent();
            controller.hy.mission.OnRent();
            controller.ic.OnRent();
            controller.ia.OnRent();
            controller.ib.OnRent();
        }

        public virtual void UpdateMenu()
        {
            controller.hz.UpdateMenu();
            controller.ic.UpdateMenu();
            controller.ia.UpdateMenu();
            controller.ib.UpdateMenu();
        }

        /// <summary>
        /// il decides the branch. After REVIVE or GAME, control passes to Ad.OnFinish with
        /// OnFinishAd and UpdateProcess as callbacks; after any other state, the finish popup is
        /// shown directly.
        /// </summary>
        public virtual void OnFinish()
        {
            Node_Position.SetPosition(content, 0, 0, 0);
            controller.hx.main.StopTweens(false);
            controller.ia.OnFinish();
            controller.ib.OnFinish();
            Controller.e state = controller.il;
            if (state != Controller.e.REVIVE && state != Controller.e.GAME)
            {
                controller.ih.finish.Show(null);
            }
            else
            {
                Ad.OnFinish(OnFinishAd, UpdateProcess);
            }
        }

        /// <summary>
        /// Resets songs, ie and ic before hiding the game popup. The state change waits for the
        /// hide callback, OnGameHidden.
        /// </summary>
        public virtual void OnRestart()
        {
            controller.hy.songs.Reset();
            controller.ie.Reset();
            controller.ic.Reset();
            controller.ih.game.Hide(OnGameHidden);
        }

        private static void OnStoreShown() { }

        public virtual void OnCapture()
        {
            controller.ih.capture.Show(OnCaptureShown);
            controller.hz.OnCapture();
            controller.hy.mission.OnCapture();
            controller.ic.OnCapture();
            controller.ia.OnCapture();
            controller.ib.OnCapture();
        }

        private static void OnWheelShown() { }

        /// <summary>
        /// Repeats the resets of OnRestart, then clears ik and enters GAME, the same ending as
        /// OnGameHidden.
        /// </summary>
        private void OnFinishAd(bool b)
        {
            controller.hy.songs.Reset();
            controller.ie.Reset();
            controller.ic.Reset();
            controller.ik = Controller.e.NONE;
            controller.ChangeState(Controller.e.GAME, 0);
        }

        public virtual void OnBest() { controller.hy.notifications.Show(ControllerNotifications.f.SCORE); }

        /// <summary>
        /// Second step of the lose chain; OnLoseHidden runs only after the game popup is gone.
        /// </summary>
        private void OnLoseDelayed() { controller.ih.game.Hide(OnLoseHidden); }

        public virtual void UpdateMore()
        {
            controller.hz.UpdateMore();
            controller.ic.UpdateMore();
            controller.ia.UpdateMore();
            controller.ib.UpdateMore();
        }

        /// <summary>
        /// ic.OnLose runs first, and content and hx.parent go back to zero even while paused.
        /// Everything after this point is skipped when IsPause() is true.
        /// </summary>
        public virtual void OnGame()
        {
            controller.ic.OnLose();
            Node_Position.SetPosition(content, 0, 0, 0);
            Node_Position.SetPositionY(controller.hx.parent, 0);
            if (!controller.IsPause())
            {
                controller.ie.main.Sequence(new Tween[] { Tweener_Color.Fade(controller.ie.main, 0.5, 0) });
                // A round not coming from REVIVE starts fresh: controller reset, tint set without
                // a tween, indexes reloaded, then ia, ib and ic started. After REVIVE the round
                // continues instead, with hz.OnContinual, songs.OnGame and the plate made active
                // again.
                if (controller.il != Controller.e.REVIVE)
                {
                    Reset();
                    UpdateColor(false);
                    UpdateIndexes();
                    controller.ia.OnGame();
                    controller.ib.OnGame();
                    controller.ic.OnGame();
                }
                else
                {
                    controller.hz.OnContinual();
                    controller.hy.songs.OnGame();
                    controller.ic.tu.plate.isActive = true;
                }
                // Both branches show the game popup, and OnGameShown completes the start.
                controller.ih.game.Show(OnGameShown);
            }
        }

        public virtual void UpdateSong() { }

        private static void OnReviveShown() { }

        public virtual void OnMore()
        {
            controller.ih.more.Show(OnMoreShown);
            controller.hz.OnMore();
            controller.hy.mission.OnMore();
            controller.ic.OnMore();
            controller.ia.OnMore();
            controller.ib.OnMore();
        }

        /// <summary>
        /// Ball color of the current scheme, which GetColor(float) also builds on.
        /// </summary>
        public virtual Color GetColor() { return GetScheme().ball; }

        public virtual void UpdateFinish()
        {
            controller.hz.UpdateFinish();
            controller.ic.UpdateFinish();
            controller.ia.UpdateFinish();
            controller.ib.UpdateFinish();
        }

        /// <summary>
        /// Copies the store's current ball, plate and song indexes, and the song is used as is. For
        /// ball and plate, a stored value of 2001 makes the active index come from GetRandomIndex
        /// with true, so each call can pick anew.
        /// </summary>
        public virtual void UpdateIndexes()
        {
            indexes.ball = controller.hy.store.GetCurrentIndex(Item.ItemType.BALL);
            indexes.plate = controller.hy.store.GetCurrentIndex(Item.ItemType.PLATE);
            indexes.song = controller.hy.store.GetCurrentIndex(Item.ItemType.SONG);
            indexes.songActive = indexes.song;
            if (indexes.ball == 2001)
            {
                indexes.ballActive = controller.hy.store.GetRandomIndex(Item.ItemType.BALL, true);
            }
            else
            {
                indexes.ballActive = indexes.ball;
            }
            if (indexes.plate == 2001)
            {
                indexes.plateActive = controller.hy.store.GetRandomIndex(Item.ItemType.PLATE, true);
            }
            else
            {
                indexes.plateActive = indexes.plate;
            }
        }

        public virtual void UpdateGame()
        {
            controller.hz.UpdateGame();
            controller.ic.UpdateGame();
            controller.ia.UpdateGame();
            controller.ib.UpdateGame();
        }

        public virtual void OnEndLess() { controller.hy.notifications.Show(ControllerNotifications.f.ENDLESS); }

        /// <summary>
        /// Example: with three schemes, uq 2 gives schemes[2], while uq 3 or -1 both give
        /// schemes[0].
        /// </summary>
        public virtual Scheme GetScheme()
        {
            int index = controller.ic.tu.plate.uq;
            if (index < 0 || index > schemes.Length - 1)
            {
                index = 0;
            }
            return schemes[index];
        }

        public virtual void OnMenu() { UpdateIndexes(); }

        private void OnLoseHidden()
        {
            // A completed mission pays its reward first, and its popup's close goes to FINISH.
            // Otherwise revive is offered only when Internet.Status() is not 0; else ql.ib.kw is
            // cleared and the round goes straight to FINISH.
            if (controller.hy.mission.GetCurrentMission().status == Mission.Status.COMPLETE)
            {
                controller.ii.currency.mission.Show();
            }
            else if (Internet.Status() != 0)
            {
                controller.ChangeState(Controller.e.REVIVE, 0);
            }
            else
            {
                controller.ib.kw = false;
                controller.ChangeState(Controller.e.FINISH, 0);
            }
        }

        /// <summary>
        /// Shows the promotion popup whatever b is.
        /// </summary>
        private void OnPromotionProcess(bool b) { controller.ih.promotion.Show(OnPromotionShown); }

        public virtual void OnSong() { }

        /// <summary>
        /// Follows the OnRevive pattern, but also notifies hy.songs right after hy.mission.
        /// </summary>
        public virtual void OnStore()
        {
            controller.ih.store.Show(OnStoreShown);
            controller.hz.OnStore();
            controller.hy.mission.OnStore();
            controller.hy.songs.OnStore();
            controller.ic.OnStore();
            controller.ia.OnStore();
            controller.ib.OnStore();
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
        /// The plain fields mirror the store, and the *Active fields hold the values after
        /// UpdateIndexes has made its random picks.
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
