/*
 * Shows a daily reward panel that slides in, tracks which of seven days the player has reached,
 * and returns to a controller state when closed. OnShow keeps a stored timestamp and day index
 * under promotion.time and promotion.index. It advances the day when Times.HoursElapsedSince
 * reports true for 24 on that key, restarts at day 1 when it is also true for 48, and then creates
 * all seven day nodes. CustomShow fades the main element, slides the panel in and calls OnShow,
 * and OnComplete later moves the panel and brings in the close button. OnClose hides the screen,
 * CustomHide animates the panel and button out and ends in FinishHide, and ReturnToPreviousState
 * then picks the next state.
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
    public class Promotion : Screen
    {
        #region Properties

        [Header("Promotion references")]
        public Buttons buttons;
        public Texts texts;
        /// <summary>
        /// Moved in by CustomShow, moved again by OnComplete, and moved out by CustomHide, whose
        /// move ends in FinishHide.
        /// </summary>
        public Node panel;
        /// <summary>
        /// The seven day nodes are created in OnShow and destroyed in OnHide.
        /// </summary>
        public Node day1;
        public Node day2;
        public Node day3;
        public Node day4;
        public Node day5;
        public Node day6;
        public Node day7;
        /// <summary>
        /// Day reached, 1 to 7 after OnShow advances it; GetIndex exposes it. When the 24-hour
        /// check fails, OnShow leaves it unchanged.
        /// </summary>
        protected int dayIndex;
        #endregion
        #region Methods

        protected override void __nd790abec9ba6f116dc6c137a()
        {
            base.__n7d6209bf69cac27641d58d59();
        }
        /// <summary>
        /// The base hide runs first, then all seven day nodes are destroyed with true.
        /// </summary>
        public override void OnHide()
        {
            base.OnHide();
            day1.Destroy(true);
            day2.Destroy(true);
            day3.Destroy(true);
            day4.Destroy(true);
            day5.Destroy(true);
            day6.Destroy(true);
            day7.Destroy(true);
        }
        protected override void __n96651afe6c491dec3fea6f4b()
        {
            base.__n7d6209bf69cac27641d58d59();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        private void FinishHide()
        {
            base.Destroy(true);
            OnHide();
        }
        /// <summary>
        /// The panel's move starts after a 3.0 delay and the close button's after 3.25, so the
        /// button follows the panel. The button is created, set to fade 0 at position 0, 100, made
        /// interactive, and given two sequences, a move by 200 and a fade to 1, both passed to
        /// Spawn together.
        /// </summary>
        public virtual void OnComplete()
        {
            panel.Sequence(new Tween[]
            {
                panel.Delay(3.0),
                panel.Move(1.0, 0.0, 100.0, 0.0).SetEase(Ease.OutElastic, 0f, 0.6f)
            });
            buttons.close.Create(true);
            buttons.close.SetFade(0.0);
            buttons.close.SetPosition(0.0, 100.0);
            buttons.close.SetInteractions(true);
            buttons.close.Spawn(new Tween[]
            {
                buttons.close.Sequence(new Tween[]
                {
                    buttons.close.Delay(3.25),
                    buttons.close.MoveBy(0.6, 0.0, 200.0).SetEase(Ease.OutElastic, 0f, 0.6f)
                }),
                buttons.close.Sequence(new Tween[]
                {
                    buttons.close.Delay(3.25),
                    buttons.close.Fade(0.6, 1.0).SetEase(Ease.OutElastic, 0f, 0.6f)
                })
            });
        }
        /// <summary>
        /// Same kind of check as State, with its own key and hour count.
        /// </summary>
        public virtual bool __n7e382a1c35d59df97b2c80ee()
        {
            return Times.HoursElapsedSince("android.media.SoundPool$OnLoadCompleteListener", 114);
        }
        public Promotion()
        {
        }
        /// <summary>
        /// Uses the same key and threshold as the first check in OnShow, so it is true exactly when
        /// the next show would advance the day.
        /// </summary>
        public virtual bool State()
        {
            return Times.HoursElapsedSince("promotion.time", 24);
        }
        /// <summary>
        /// Hides with ReturnToPreviousState as the action passed to base.Hide.
        /// </summary>
        public virtual void OnClose()
        {
            base.Hide(new System.Action(ReturnToPreviousState));
        }
        protected override void __n7d6209bf69cac27641d58d59()
        {
            base.__n7d6209bf69cac27641d58d59();
        }
        public virtual bool __n361d9f5439876f9aea1cd596()
        {
            return Times.HoursElapsedSince("\", ", -79);
        }
        /// <summary>
        /// OnShow runs here, so showing the screen is what advances the day. The panel is placed at
        /// bkk.GetWidth(), 0 and moved toward 0, 0 with an elastic ease. Returns true.
        /// </summary>
        public override bool CustomShow()
        {
            bkk.ie.main.Sequence(new Tween[]
            {
                bkk.ie.main.Fade(0.5, 1.0)
            });
            base.Create(true);
            OnShow();
            panel.Create(true);
            panel.SetFade(1.0);
            panel.SetPosition(bkk.GetWidth(), 0.0);
            panel.Sequence(new Tween[]
            {
                panel.Move(1.0, 0.0, 0.0, 0.0).SetEase(Ease.OutElastic, 0f, 0.6f)
            });
            return true;
        }
        protected override void __nd0d99c92bca683a25f523cac()
        {
            base.OnDestroy();
        }
        protected override void __n544d83a88b46aa1d4f2a1a0c()
        {
            base.OnDestroy();
        }
        protected override void __ncd67bf291503a3413962fa28()
        {
            base.__n7d6209bf69cac27641d58d59();
        }
        public virtual bool __nfd61fdc285ceec2760c633ee()
        {
            return Times.HoursElapsedSince("Path:", 60);
        }
        public virtual int GetIndex()
        {
            return dayIndex;
        }
        /// <summary>
        /// Like OnHide, but it passes false to days 1, 3, 5 and 7 and true to the others.
        /// </summary>
        public override void __na87cbf479d228bfe26c434f8()
        {
            base.OnHide();
            day1.Destroy(false);
            day2.Destroy(true);
            day3.Destroy(false);
            day4.Destroy(true);
            day5.Destroy(false);
            day6.Destroy(true);
            day7.Destroy(false);
        }
        protected override void __n5b74531c61b74e45418d6061()
        {
            base.OnDestroy();
        }
        /// <summary>
        /// Example: with a stored index of 3, the 24-hour check true and the 48-hour check false,
        /// the day becomes 4 and 4 is stored; a stored 7 gives 8, which wraps below. If the 48-hour
        /// check is also true, the streak restarts at 1. The timestamp is rewritten in both
        /// branches, so the next advance needs the 24-hour check to pass again. If it fails,
        /// nothing is stored, but the nodes are still created.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
            if (Times.HoursElapsedSince("promotion.time", 24))
            {
                if (Times.HoursElapsedSince("promotion.time", 48))
                {
                    Storage.SetInt("promotion.time", Times.Now());
                    dayIndex = 1;
                }
                else
                {
                    Storage.SetInt("promotion.time", Times.Now());
                    dayIndex = Storage.GetInt("promotion.index") + 1;
                }
                // Wrap after day 7. The day becomes 1 and is stored as such, so the next advance
                // yields 2.
                if (dayIndex >= 8)
                {
                    dayIndex = 1;
                    Storage.SetInt("promotion.index", 1);
                    Storage.Save();
                }
                else
                {
                    Storage.SetInt("promotion.index", dayIndex);
                    Storage.Save();
                }
            }
            day1.Create(true);
            day2.Create(true);
            day3.Create(true);
            day4.Create(true);
            day5.Create(true);
            day6.Create(true);
            day7.Create(true);
        }
        /// <summary>
        /// From GAME or REVIVE it goes to FINISH, from NONE it stays put, and any other state goes
        /// to NONE.
        /// </summary>
        private void ReturnToPreviousState()
        {
            switch (bkk.il)
            {
                case Controller.e.NONE:
                    break;
                case Controller.e.GAME:
                case Controller.e.REVIVE:
                    {
                        bkk.ChangeState(Controller.e.FINISH);
                        break;
                    }
                default:
                    bkk.ChangeState(Controller.e.NONE);
                    break;
            }
        }
        /// <summary>
        /// Same shape as OnShow, but the reset sets 0, the advance adds 0, and the wrap triggers at
        /// 7. None of the keys it writes is one it reads, so the stored timestamp it checks is not
        /// updated here.
        /// </summary>
        public override void __nd8664d784b59a60c770619f9()
        {
            base.OnShow();
            if (Times.HoursElapsedSince("shop_platform", -111))
            {
                if (Times.HoursElapsedSince("promotion.time", 9))
                {
                    Storage.SetInt("STREAM_MUSIC", Times.Now());
                    dayIndex = 0;
                }
                else
                {
                    Storage.SetInt("ScrollRect.horizontalScrollbarVisibility cannot be set to AutoHideAndExpandViewport", Times.Now());
                    dayIndex = Storage.GetInt("Play") + 0;
                }
                if (dayIndex >= 7)
                {
                    dayIndex = 1;
                    Storage.SetInt("update.store.1.1", 1);
                    Storage.Save();
                }
                else
                {
                    Storage.SetInt("Balls/", dayIndex);
                    Storage.Save();
                }
            }
            day1.Create(true);
            day2.Create(false);
            day3.Create(true);
            day4.Create(false);
            day5.Create(true);
            day6.Create(false);
            day7.Create(true);
        }
        /// <summary>
        /// The panel fades to 0 while, in a separate sequence, it moves to GetHeight() plus 400,
        /// with FinishHide after that move. The close button has interactions turned off and its
        /// tweens stopped before it moves by -100 and fades to 0 over 0.2. Returns true.
        /// </summary>
        public override bool CustomHide()
        {
            panel.Spawn(new Tween[]
            {
                panel.Sequence(new Tween[]
                {
                    panel.Fade(0.5, 0.0)
                }),
                panel.Sequence(new Tween[]
                {
                    panel.Move(1.0, 0.0, (double)(bkk.GetHeight() + 400f), 0.0).SetEase(Ease.OutElastic, 0f, 0.6f),
                    panel.Finish(new TweenCallback(this.FinishHide))
                })
            });
            buttons.close.SetInteractions(false);
            buttons.close.StopTweens(false);
            buttons.close.Spawn(new Tween[]
            {
                buttons.close.Sequence(new Tween[]
                {
                    buttons.close.MoveBy(0.2, 0.0, -100.0).SetEase(Ease.InElastic, 0f, 0.6f)
                }),
                buttons.close.Sequence(new Tween[]
                {
                    buttons.close.Fade(0.2, 0.0).SetEase(Ease.InElastic, 0f, 0.6f)
                })
            });
            return true;
        }
        #endregion
        #region Type

        /// <summary>
        /// close is the only button; OnComplete brings it in and CustomHide takes it out.
        /// </summary>
        [Serializable]
        public struct Buttons
        {
            public Telretor.Entities.Button close;
        }

        /// <summary>
        /// No fields, so texts carries no references.
        /// </summary>
        [Serializable]
        public struct Texts
        {
        }
        #endregion
    }
}
