/*
 * Runs a timed reward popup that shows a currency amount. Show stores the amount and opens the
 * popup. CustomShow tweens the background, present, rays and coins in, and after 2 seconds hides
 * the popup itself. When the coin tween reaches its callback, OnCoinsAppeared bursts 50 temporary
 * nodes, credits the amount through controller.ib and plays a sound. CustomHide stops the running
 * tweens and fades everything out, then after 0.5 seconds destroys the popup through
 * OnHideFinished.
 */
using DG.Tweening;
using Telretor.Components;
using UnityEngine;

namespace Telretor.Application.Popups
{
    public class CurrencyPromotion : Popup
    {
        [Header("CurrencyPromotion references")]
        public Telretor.Entities.Text   amountText;
        public Node                   coins;
        public Node                   background;
        public Node                   rays;
        public Node                   present;
        [Header("CurrencyPromotion audio references")]
        public CurrencyPromotion.Audio sounds;
        /// <summary>
        /// Set by Show before base.Show so that CustomShow and OnCoinsAppeared both read the value
        /// for this showing.
        /// </summary>
        protected int amount;

        public override void OnShow()
        {
            base.OnShow();
        }

        public virtual void Show(int         b)
        {
            this.amount = b;
            base.Show(null);
        }

        /// <summary>
        /// Reached only from the closing sequence of CustomHide, once the 0.5 second wait has
        /// passed.
        /// </summary>
        private void OnHideFinished()
        {
            base.Destroy(true);
            this.OnHide();
        }

        private void HideAfterShow()
        {
            base.Hide(null);
        }

        public override bool CustomShow()
        {
            base.Create(true);
            this.OnShow();
            this.background.Create(true);
            // Resets the background to opaque white on every show so the tint tween always starts
            // from the same colour.
            this.background.SetColor(1.0, 1.0, 1.0, 1.0);
            this.background.Sequence(new Tween[]
            {
                this.background.Delay(0.05), this.background.Color(0.3, 0.12, 0.12, 0.12, 1.0)
            });
            this.amountText.SetData(new int[]
            {
                this.amount
            });
            this.coins.Create(true);
            // Coins, rays and present start at zero fade and scale so their elastic tweens can pop
            // them in; the staggered delays are 0.2 for the present, 0.3 for the rays and 0.5 for
            // the coins.
            this.coins.SetFade(0.0);
            this.coins.SetScale(0.0);
            // Scale and fade are separate sequences, each with its own 0.5 delay. Only the scale
            // sequence carries the OnCoinsAppeared callback, so the reward logic fires once.
            this.coins.Spawn(new Tween[]
            {
                this.coins.Sequence(new Tween[]
                {
                    this.coins.Delay(0.5), this.coins.Finish(this.OnCoinsAppeared), this.coins.Scale(0.6, 1.0).SetEase(Ease.OutElastic, 0f, 0.6f)
                }), this.coins.Sequence(new Tween[]
                {
                    this.coins.Delay(0.5), this.coins.Fade(0.6, 1.0).SetEase(Ease.OutElastic, 0f, 0.6f)
                })
            });
            this.rays.Create(true);
            this.rays.SetFade(0.0);
            this.rays.SetScale(0.0);
            this.rays.SetRotation(0.0);
            this.rays.Spawn(new Tween[]
            {
                this.rays.Sequence(new Tween[]
                {
                    this.rays.Delay(0.3), this.rays.Fade(0.6, 0.4).SetEase(Ease.OutElastic, 0f, 0.6f)
                }), this.rays.Sequence(new Tween[]
                {
                    this.rays.Delay(0.3), this.rays.Scale(0.6, 1.0).SetEase(Ease.OutElastic, 0f, 0.6f)
                }), this.rays.Sequence(new Tween[]
                {
                    this.rays.RotateBy(1.0, 0.0, 0.0, 10.0), this.rays.Loops(LoopType.Incremental)
                })
            });
            this.present.Create(true);
            this.present.SetFade(0.0);
            this.present.SetScale(0.0);
            this.present.Spawn(new Tween[]
            {
                this.present.Sequence(new Tween[]
                {
                    this.present.Delay(0.2), this.present.Scale(0.6, 1.0).SetEase(Ease.OutElastic, 0f, 0.6f)
                }), this.present.Sequence(new Tween[]
                {
                    this.present.Delay(0.2), this.present.Fade(0.6, 1.0).SetEase(Ease.OutElastic, 0f, 0.6f)
                })
            });
            // At 2.0 seconds every tween has finished except the looping ray rotation. The latest
            // ones are the coins, at 0.5 + 0.6 = 1.1 seconds.
            this.Sequence(new Tween[]
            {
                this.Delay(2.0), this.Finish(this.HideAfterShow)
            });
            return true;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// The fade-outs end at 0.2 for the rays, at 0.2 + 0.2 = 0.4 for the present and coins, and
        /// at 0.3 + 0.2 = 0.5 for the background. That last time matches the 0.5 delay before
        /// OnHideFinished.
        /// </summary>
        public override bool CustomHide()
        {
            this.background.Sequence(new Tween[]
            {
                this.background.Delay(0.3), this.background.Fade(0.2, 0.0).SetEase(Ease.InElastic, 0f, 0.6f)
            });
            // Stops the endless rotation and any unfinished intro tweens so they cannot fight the
            // fade-out.
            this.rays.StopTweens(false);
            this.rays.Sequence(new Tween[]
            {
                this.rays.Fade(0.2, 0.0).SetEase(Ease.InElastic, 0f, 0.6f)
            });
            this.present.StopTweens(false);
            this.present.Spawn(new Tween[]
            {
                this.present.Sequence(new Tween[]
                {
                    this.present.Delay(0.2), this.present.Fade(0.2, 0.0).SetEase(Ease.InElastic, 0f, 0.6f)
                }), this.present.Sequence(new Tween[]
                {
                    this.present.Delay(0.2), this.present.Scale(0.2, 0.0).SetEase(Ease.InElastic, 0f, 0.6f)
                })
            });
            this.coins.StopTweens(false);
            this.coins.Spawn(new Tween[]
            {
                this.coins.Sequence(new Tween[]
                {
                    this.coins.Delay(0.2), this.coins.Fade(0.2, 0.0).SetEase(Ease.InElastic, 0f, 0.6f)
                }), this.coins.Sequence(new Tween[]
                {
                    this.coins.Delay(0.2), this.coins.Scale(0.2, 0.0).SetEase(Ease.InElastic, 0f, 0.6f)
                })
            });
            this.Sequence(new Tween[]
            {
                this.Delay(0.5), this.Finish(this.OnHideFinished)
            });
            return true;
        }

        protected override void __n7d6209bf69cac27641d58d59()
        {
            base.__n7d6209bf69cac27641d58d59();
            // Picks a random present sprite on each call.
            this.present.SetSprite(string.Format("present.{0}", Math.Random(1, 6)));
        }

        private void OnCoinsAppeared()
        {
            // Each node is parented to the background at a random point within ±400 horizontally
            // and ±600 vertically. It scales up and then destroys itself in its Finish callback,
            // so the burst leaves no nodes behind.
            for (int n=0;  n < 50; n++)
            {
                Node node = controller.ig.lx.Create();
                node.SetParent(this.background, false);
                node.SetFade(1.0);
                node.SetScale(0.0);
                node.SetRotation(0.0, 0.0, 0.0);
                node.SetPosition(Math.Random(-400.0, 400.0), Math.Random(-600.0, 600.0), 0.0);
                node.Sequence(new Tween[]
                {
                    node.Delay(0.0, 0.1), node.Scale(0.6, 1.0).SetEase(Ease.OutElastic, 3f, 0f), node.Delay(0.0, 0.2), node.Finish(() =>
                    {
                        node.Destroy();
                    })
                });
            }
            // Runs from the coin tween callback, so the amount is applied about 0.5 seconds into
            // the show rather than when Show is called.
            controller.ib.OnCurrency(this.amount);
            controller.ib.Save();
            Telretor.Audio.Sound.Play(this.sounds.action, -1.0, -1.0);
        }

        public override void OnHide()
        {
            base.OnHide();
        }

        [System.Serializable]
        public struct Audio
        {
            public AudioSource action;
        }
    }
}
