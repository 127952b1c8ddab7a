/*
 * Runs the revive offer shown after a run ends. CustomShow animates in a score, a decoration, a
 * panel, two buttons, a spinning node and a countdown loader, and starts the revive sound. The
 * player can watch a rewarded ad through OnAction; letting the countdown run out, or not getting
 * the reward, leads to OnClose. Both exits follow the same order: fade the shared
 * bkk.ie.background overlay in, hide this screen behind it, fade the overlay out and switch the
 * controller state, GAME for a revive and FINISH otherwise. CustomHide animates the parts out and,
 * 0.3 seconds later, destroys the screen.
 */
namespace Telretor.Application.Screens {
    using Engine;
    using Telretor.Entities;
    using Platform;
    using System;
    using UnityEngine;
    using DG.Tweening;

    public class Revive : Screen {
        [Header("Revive references")]
        public Buttons buttons;
        public Texts texts;
        /// <summary>
        /// Panel behind the offer. It is a separate node from the shared bkk.ie.background overlay
        /// used for the exit transitions.
        /// </summary>
        public Node background;
        public Node node;
        /// <summary>
        /// Countdown bar whose progress runs from 1 to 0; reaching the end closes the screen.
        /// </summary>
        public Node loader;

        [Header("Revive audio references")]
        public Audio audios;

        /// <summary>
        /// Called when the loader countdown completes, so an ignored offer ends the run the same
        /// way as declining it.
        /// </summary>
        private void OnFinishCall() {
            OnClose();
        }

        public override void OnShow() {
            base.OnShow();
        }

        /// <summary>
        /// Runs from OnHideFinished after the screen itself is destroyed. It removes the panel and
        /// both buttons, which CustomShow creates again on each show.
        /// </summary>
        public override void OnHide() {
            base.OnHide();
            this.background.Destroy(true);
            this.buttons.action.Destroy(true);
            this.buttons.close.Destroy(true);
        }

        /// <summary>
        /// Create and StopTweens come first so a half-finished overlay fade cannot run against this
        /// one. The overlay then fades to full opacity over 0.2 s before the screen hides.
        /// </summary>
        public virtual void OnClose() {
            bkk.ie.background.Create(true);
            bkk.ie.background.StopTweens(false);
            bkk.ie.background.Sequence(new Tween[] {
            bkk.ie.background.Fade(0.2f, 1f),
            bkk.ie.background.Finish(this.OnCloseFadeIn)
            });
        }

        private void OnCloseFadeIn() {
            base.Hide(this.OnCloseHidden);
        }

        /// <summary>
        /// Runs once the screen is hidden under the opaque overlay, so the cleanup and the switch
        /// to FINISH happen out of sight while the overlay fades back out.
        /// </summary>
        private void OnCloseHidden() {
            bkk.ie.background.Sequence(new Tween[] {
                bkk.ie.background.Fade(0.2, 0d),
                bkk.ie.background.Finish(this.OnCloseFadeOut)
            });
            // Set to false on this path and to true on the revive path in OnReviveHidden.
            bkk.ib.kw = false;
            bkk.hy.songs.ResetTimeSong();
            bkk.hz.Destroy(true);
            bkk.ChangeState(Controller.e.FINISH, 0);
        }

        private void OnCloseFadeOut() {
            bkk.ie.background.Destroy(true);
        }

        /// <summary>
        /// Starts the rewarded ad for the Revive placement. The outcome arrives in OnAdResult, and
        /// loading changes arrive in OnAdLoading.
        /// </summary>
        public virtual void OnAction() {
            // Stops the loader's tweens so the countdown's Finish, which would call OnClose, does
            // not fire while the ad is up.
            this.loader.StopTweens(false);
            Ad.rewardType = RewardType.Revive;
            Ad.Show(Ad.Placement.Revive, this.OnAdResult, this.OnAdLoading);
        }

        /// <summary>
        /// A rewarded result runs the same overlay transition as OnClose but ends in
        /// OnReviveHidden. A false result is handled exactly like declining.
        /// </summary>
        private void OnAdResult(bool rewarded) {
            if (rewarded) {
                bkk.ie.background.Create(true);
                bkk.ie.background.StopTweens(false);
                bkk.ie.background.Sequence(new Tween[] {
                    bkk.ie.background.Fade(0.2, 1d),
                    bkk.ie.background.Finish(this.OnReviveFadeIn)
                });
            } else {
                OnClose();
            }
        }

        private void OnAdLoading(bool loading) {
            if (loading) {
                bkk.ii.process.Show((Action)null);
            } else {
                bkk.ii.process.Hide((Action)null);
                // Once loading ends, the close button is made usable even if its 2.6 s fade-in (2
                // s delay plus 0.6 s fade) has not reached OnCloseReady yet.
                this.buttons.close.SetInteractions(true);
            }
        }

        private void OnReviveFadeIn() {
            base.Hide(this.OnReviveHidden);
        }

        private void OnReviveHidden() {
            bkk.ie.background.Sequence(new Tween[] {
                bkk.ie.background.Fade(0.2, 0d),
                bkk.ie.background.Finish(this.OnReviveFadeOut)
            });
            // Sets the flag and returns the controller to GAME. It then fades bkk.ie.main, which
            // CustomShow took to 0.8, down to 0.
            bkk.ib.kw = true;
            bkk.ChangeState(Controller.e.GAME, 0);
            bkk.ie.main.StopTweens(false);
            bkk.ie.main.Sequence(new Tween[] {
                bkk.ie.main.Fade(0.2, 0d)
            });
        }

        private void OnReviveFadeOut() {
            bkk.ie.background.Destroy(true);
        }

        /// <summary>
        /// Each part is created, placed at a start value and given a spawn animation, with delays
        /// counted per sequence. For example, the action button waits 0.5 s, then moves from y 350
        /// by 200 to y 550 over 0.3 s.
        /// </summary>
        public override bool CustomShow() {
            bkk.ie.main.Sequence(new Tween[] {
                bkk.ie.main.Fade(0.25, 0.8)
            });
            base.Create(true);
            OnShow();
            Telretor.Audio.Sound.Play(this.audios.revive, -1d, -1d);

            this.texts.score.Create(true);
            // Shows a single number taken from game state. The text starts at y -300 and moves by
            // -100 to y -400 over 0.6 s.
            this.texts.score.SetData(new int[] { bkk.ib.ku.lh.lc });
            this.texts.score.SetFade(1d);
            this.texts.score.SetPosition(0d, -300d);
            this.texts.score.Spawn(new Tween[] {
                this.texts.score.Sequence(new Tween[] {
                    this.texts.score.Delay(0d),
                    this.texts.score.MoveBy(0.6, 0d, -100d).SetEase(Ease.OutElastic, 0f, 0.6f)
                })
            });

            this.texts.decoration.Create(true);
            this.texts.decoration.SetFade(1d);
            this.texts.decoration.SetScale(0d);
            this.texts.decoration.Spawn(new Tween[] {
                this.texts.decoration.Sequence(new Tween[] {
                    this.texts.decoration.Delay(0.7),
                    this.texts.decoration.Scale(0.6, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
                })
            });

            // The panel starts transparent at y -700. After 0.5 s it rises by 100 to y -600 while
            // fading in.
            this.background.Create(true);
            this.background.SetFade(0d);
            this.background.SetPosition(0d, -700d);
            this.background.Spawn(new Tween[] {
                this.background.Sequence(new Tween[] {
                    this.background.Delay(0.5),
                    this.background.MoveBy(0.6, 0d, 100d).SetEase(Ease.OutElastic, 0f, 0.6f)
                }),
                this.background.Sequence(new Tween[] {
                    this.background.Delay(0.5),
                    this.background.Fade(0.6, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
                })
            });

            this.buttons.action.Create(true);
            this.buttons.action.SetFade(0d);
            this.buttons.action.SetPosition(0d, 350d);
            this.buttons.action.SetInteractions(true);
            this.buttons.action.Spawn(new Tween[] {
                this.buttons.action.Sequence(new Tween[] {
                    this.buttons.action.Delay(0.5),
                    this.buttons.action.MoveBy(0.3, 0d, 200d).SetEase(Ease.OutElastic, 0f, 0.6f)
                }),
                this.buttons.action.Sequence(new Tween[] {
                    this.buttons.action.Delay(0.5),
                    this.buttons.action.Fade(0.3, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
                })
            });

            this.buttons.close.Create(true);
            this.buttons.close.SetFade(0d);
            this.buttons.close.SetPosition(0d, 400d);
            // Close starts out not interactive. It becomes usable through OnCloseReady after the 2
            // s delay and 0.6 s fade, or earlier when an ad stops loading.
            this.buttons.close.SetInteractions(false);
            this.buttons.close.Spawn(new Tween[] {
                this.buttons.close.Sequence(new Tween[] {
                    this.buttons.close.Delay(2d),
                    this.buttons.close.Fade(0.6, 1d).SetEase(Ease.OutElastic, 0f, 0.6f),
                    this.buttons.close.Finish(this.OnCloseReady)
                })
            });

            this.node.Create(true);
            this.node.SetFade(0d);
            this.node.SetRotation(0d);
            // Two parallel sequences run here. One fades the node to 0.3 opacity; the other
            // rotates it 10 units per second about the last axis, looping incrementally so the
            // angle keeps growing instead of snapping back.
            this.node.Spawn(new Tween[] {
                this.node.Sequence(new Tween[] {
                    this.node.Delay(0.5),
                    this.node.Fade(0.6, 0.3).SetEase(Ease.OutElastic, 0f, 0.6f)
                }),
                this.node.Sequence(new Tween[] {
                    this.node.RotateBy(1d, 0d, 0d, 10d),
                    this.node.Loops(LoopType.Incremental)
                })
            });

            // Progress starts full at 1 and, after the 0.6 s fade, drains to 0 over 4 s. Without
            // input, OnClose therefore runs about 4.6 s after the loader appears.
            this.loader.Create(true);
            this.loader.SetFade(0d);
            this.loader.SetProgress(1d);
            this.loader.Spawn(new Tween[] {
                this.loader.Sequence(new Tween[] {
                    this.loader.Fade(0.6, 1d).SetEase(Ease.OutElastic, 0f, 0.6f),
                    this.loader.Progress(4d, 0d),
                    this.loader.Finish(this.OnFinishCall)
                })
            });
            return true;
        }

        private void OnCloseReady() {
            this.buttons.close.SetInteractions(true);
        }

        /// <summary>
        /// Both buttons lose interaction before their exit tweens so neither can be pressed during
        /// the exit. The longest exit tween is the action button's 0.1 s delay plus 0.2 s, which
        /// the 0.3 s delay below waits out.
        /// </summary>
        public override bool CustomHide() {
            this.texts.decoration.StopTweens(false);
            this.texts.decoration.Sequence(new Tween[] {
                this.texts.decoration.Fade(0.2, 0d)
            });
            this.node.StopTweens(false);
            this.node.Sequence(new Tween[] {
                this.node.Fade(0.2, 0d)
            });
            this.loader.StopTweens(false);
            this.loader.Sequence(new Tween[] {
                this.loader.Fade(0.2, 0d)
            });

            this.buttons.close.SetInteractions(false);
            this.buttons.close.StopTweens(false);
            this.buttons.close.Spawn(new Tween[] {
                this.buttons.close.Sequence(new Tween[] {
                    this.buttons.close.Delay(0d),
                    this.buttons.close.MoveBy(0.2, 0d, -100d).SetEase(Ease.InElastic, 0f, 0.6f)
                }),
                this.buttons.close.Sequence(new Tween[] {
                    this.buttons.close.Delay(0d),
                    this.buttons.close.Fade(0.2, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
                })
            });

            this.buttons.action.SetInteractions(false);
            this.buttons.action.StopTweens(false);
            this.buttons.action.Spawn(new Tween[] {
                this.buttons.action.Sequence(new Tween[] {
                    this.buttons.action.Delay(0.1),
                    this.buttons.action.MoveBy(0.2, 0d, -100d).SetEase(Ease.InElastic, 0f, 0.6f)
                }),
                this.buttons.action.Sequence(new Tween[] {
                    this.buttons.action.Delay(0.1),
                    this.buttons.action.Fade(0.2, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
                })
            });

            Telretor.Audio.Sound.Stop(this.audios.revive);
            // Tweens on the screen itself only serve as a timer; after 0.3 s, OnHideFinished
            // destroys the screen.
            this.Sequence(new Tween[] {
                this.Delay(0.3),
                this.Finish(this.OnHideFinished)
            });
            return true;
        }

        /// <summary>
        /// Destroys the screen node first, then lets OnHide remove the panel and buttons.
        /// </summary>
        private void OnHideFinished() {
            base.Destroy(true);
            OnHide();
        }

        /// <summary>
        /// Serializable so the revive audio source can be assigned in the inspector.
        /// </summary>
        [Serializable]
        public struct Audio {
            public AudioSource revive;
        }

        [Serializable]
        public struct Buttons {
            public Button action;
            public Button close;
        }

        [Serializable]
        public struct Texts {
            public Text score;
            public Text decoration;
        }
    }
}
