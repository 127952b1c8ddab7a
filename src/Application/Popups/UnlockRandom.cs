/*
 * A popup that reveals one randomly chosen store item of a given type (ball, plate or song) with
 * tweened entry and exit animations. Show picks the item index from the store, marks that item
 * selected, optionally deducts its price and saves, then stores the type and index before calling
 * the base Show. CustomShow reads popupType and index to decide which title node and caption to
 * build, then animates the shared background, glow and close button. CustomHide animates every
 * element out, and after half a second destroys the popup and calls OnHide. OnClose hides the
 * popup and passes along the callback that Show stored.
 */
using System;
using DG.Tweening;
using Telretor;
using Telretor.Application.Misc;
using Telretor.Application.UI;
using Telretor.Entities;
using UnityEngine;

namespace Telretor.Application.Popups
{
    public class UnlockRandom : Popup
    {
        #region REFERENCES

        /// <summary>
        /// Groups the button references into one serializable block so they appear together as a
        /// nested field in the inspector.
        /// </summary>
        [Serializable]
        public struct Buttons
        {
            /// <summary>
            /// Made interactive in CustomShow, disabled at the start of CustomHide, and destroyed
            /// in OnHide.
            /// </summary>
            public Button close;
        }

        [Serializable]
        public struct Texts
        {
            /// <summary>
            /// Caption for the ball reveal; title2 goes with the plate and title3 with the song,
            /// and CustomHide animates out all three whatever type was shown.
            /// </summary>
            public Text title1;
            public Text title2;
            public Text title3;
        }

        [Header("UnlockRandom references")]
        public Buttons buttons;
        public Texts texts;

        [Header("UnlockRandom references")]
        public Node bg;
        public Node glow;

        /// <summary>
        /// Only the node matching popupType is created and animated in, but CustomHide runs exit
        /// tweens on both titleBall and titlePlate.
        /// </summary>
        public Node titleBall, titlePlate, titleSong;

        [Header("UnlockIndex audio references")]
        public UnlockRandom.Audio audio;

        [Serializable]
        public struct Audio
        {
            public AudioSource action;
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Set in Show and read by the switch in CustomShow to choose the reveal branch.
        /// </summary>
        protected Item.ItemType popupType;
        /// <summary>
        /// Random store index from Show; it builds texture paths such as "Balls/3" for index 3 and
        /// also indexes the song level list directly.
        /// </summary>
        protected int index;

        #endregion

        #region METHODS

        #region POOLING

        /// <summary>
        /// 	Calls the start function of the pool item.
        /// </summary>
        public override bool CustomShow()
        {
            // Create and OnShow run before any element is configured, so the popup exists before
            // its children are set up.
            Create();
            OnShow();

            // There is no default branch, so any other item type shows only the background, glow
            // and close button.
            switch (popupType)
            {
                case Item.ItemType.BALL:

                    titleBall.Create(remove_on_hide: true);
                    // The texture is loaded by path from the index, for example index 7 gives
                    // "Plates/7" in the plate branch and "Balls/7" here.
                    titleBall.SetTexture("Balls/" + index);
                    // Starting invisible and at zero scale lets the spawned tweens grow the ball
                    // from nothing.
                    titleBall.SetFade(0f); titleBall.SetScale(0f);

                    // The first two sequences wait 0.2 s, then take 0.6 s to scale to 300 and fade
                    // to 1; the third turns the ball by -90 every 3 s, and incremental looping
                    // keeps adding to the angle so it spins without resetting.
                    titleBall.Spawn
                    (
                        titleBall.Sequence
                        (
                            titleBall.Delay(0.2f),
                            titleBall.Scale(0.6f, 300f).SetEase(Ease.OutElastic, 0f, 0.6f)
                        ),
                        titleBall.Sequence
                        (
                            titleBall.Delay(0.2f),
                            titleBall.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)
                        ),
                        titleBall.Sequence
                        (
                            titleBall.RotateBy(3f, 0f, -90f, 0f),
                            titleBall.Loops(LoopType.Incremental)
                        )
                    );

                    texts.title1.Create(remove_on_hide: true);
                    texts.title1.SetFade(0f);
                    // Starting at y -300 and moving up by 200 leaves the caption at y -100.
                    texts.title1.SetPosition(0f, -300f);

                    texts.title1.Spawn
                    (
                        texts.title1.Sequence
                        (
                            texts.title1.MoveBy(0.6f, 0f, 200f).SetEase(Ease.OutElastic, 0f, 0.6f)
                        ),
                        texts.title1.Sequence
                        (
                            texts.title1.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)
                        )
                    );

                    break;
                case Item.ItemType.PLATE:

                    titlePlate.Create(remove_on_hide: true);
                    titlePlate.SetTexture("Plates/" + index);
                    // The plate starts at zero scale and tilted to -45, -60 so the swing below
                    // begins from one end.
                    titlePlate.SetScale(0f); titlePlate.SetRotation(-45f, -60f, 0f);

                    // After a 0.2 s delay the plate scales up over 0.6 s, while the nested
                    // sequence rotates it to 60 and back to -60 over 3 s each, restarting the loop
                    // so it keeps swinging.
                    titlePlate.Spawn
                    (
                        titlePlate.Sequence
                        (
                            titlePlate.Delay(0.2f),
                            titlePlate.Scale(0.6f, 300f, 0.01f, 300f).SetEase(Ease.OutElastic, 0f, 0.6f)
                        ),
                        titlePlate.Sequence
                        (
                            titlePlate.Sequence 
                            (
                                titlePlate.Rotate(3f, -45f, 60f, 0f),
                                titlePlate.Rotate(3f, -45f, -60f, 0f),
                                titlePlate.Loops(LoopType.Restart)
                            )
                        )
                    );

                    texts.title2.Create(remove_on_hide: true);
                    texts.title2.SetFade(0f);
                    texts.title2.SetPosition(0f, -300f);

                    texts.title2.Spawn
                    (
                        texts.title2.Sequence
                        (
                            texts.title2.MoveBy(0.6f, 0f, 200f).SetEase(Ease.OutElastic, 0f, 0.6f)
                        ),
                        texts.title2.Sequence
                        (
                            texts.title2.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)
                        )
                    );

                    break;
                case Item.ItemType.SONG:

                    titleSong.Create(remove_on_hide: true);

                    // The first Text found among the title node's children receives the song title
                    // as its data array.
                    Text titleBack = titleSong.GetComponentInChildren<Text>();
                    // The random index is used directly as a position in the level list, so the
                    // store's song indices must line up with songs.levels.
                    LevelData song = controller.hy.songs.levels[index];
                    titleBack.SetData(new string[] { song.title });
                    // The first sequence only delays; the visible change comes from the second,
                    // which fades the node to 1 over 0.6 s after 0.2 s.
                    titleSong.Spawn
                    (
                        titleSong.Sequence
                        (
                            titleSong.Delay(0.2f).SetEase(Ease.OutElastic, 0f, 0.6f)
                        ),
                        titleSong.Sequence
                        (
                            titleSong.Delay(0.2f),
                            titleSong.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)
                        )
                    );

                    texts.title3.Create(remove_on_hide: true);
                    texts.title3.SetFade(0f);
                    texts.title3.SetPosition(0f, -300f);

                    texts.title3.Spawn
                    (
                        texts.title3.Sequence
                        (
                            texts.title3.MoveBy(0.6f, 0f, 200f).SetEase(Ease.OutElastic, 0f, 0.6f)
                        ),
                        texts.title3.Sequence
                        (
                            texts.title3.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)
                        )
                    );

                    break;
            }

            bg.Create(remove_on_hide: true);
            // Setting full opaque white first makes the colour tween below read as a flash that
            // settles to dark grey.
            bg.SetColor(1f, 1f, 1f, 1f);

            // After 0.05 s the colour goes over 0.3 s to RGB 0.12 with alpha 1.
            bg.Sequence
            (
                bg.Delay(0.05f),
                bg.Color(0.3f, 0.12f, 0.12f, 0.12f, 1.00f)
            );

            glow.Create(remove_on_hide: true);
            // Fade, scale and rotation are reset so each show starts the glow from the same state.
            glow.SetFade(0f); glow.SetScale(0f); glow.SetRotation(0f);

            // The glow fades only to 0.4 rather than 1, and it turns by 10 every second forever
            // through incremental loops.
            glow.Spawn
            (
                glow.Sequence
                (
                    glow.Delay(0.3f),
                    glow.Fade(0.6f, 0.4f).SetEase(Ease.OutElastic, 0f, 0.6f)
                ),
                glow.Sequence
                (
                    glow.Delay(0.3f),
                    glow.Scale(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)
                ),
                glow.Sequence
                (
                    glow.RotateBy(1f, 0f, 0f, 10f),
                    glow.Loops(LoopType.Incremental)
                )
            );

            buttons.close.Create(remove_on_hide: true);
            // The button starts transparent at y 300 and moves to y 500; its one-second delay
            // makes it the last element to appear.
            buttons.close.SetFade(0); buttons.close.SetScale(1f); buttons.close.SetPosition(0f, 300);
            buttons.close.SetInteractions(true);

            buttons.close.Spawn
            (
                buttons.close.Sequence
                (
                    buttons.close.Delay(1f),
                    buttons.close.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)
                ),
                buttons.close.Sequence
                (
                    buttons.close.Delay(1f),
                    buttons.close.MoveBy(0.6f, 0f, 200f).SetEase(Ease.OutElastic, 0f, 0.6f)
                )
            );

            return true;
        }

        /// <summary>
        /// 	Plays the hide animation of the pool item.
        /// </summary>
        public override bool CustomHide()
        {
            // The background waits 0.3 s and then fades for 0.2 s, so it ends 0.5 s after hide
            // starts.
            bg.Sequence
            (
                bg.Delay(0.3f),
                bg.Fade(0.2f, .0f).SetEase(Ease.InElastic, 0.0f, 0.6f)
            );

            // Running tweens, such as the endless rotation, are stopped first so they do not fight
            // the fade-out.
            glow.StopTweens(sequences: false);
            glow.Sequence(glow.Fade(0.2f, .0f).SetEase(Ease.InElastic, 0.0f, 0.6f));
            
            {
                texts.title1.StopTweens(sequences: false);
                // Each caption rises 800 and fades over 0.2 s, even if it was never shown for the
                // current type.
                texts.title1.Spawn
                (
                    texts.title1.Sequence
                    (
                        texts.title1.MoveBy(0.2f, 0f, 800f).SetEase(Ease.InElastic, 0f, 0.6f)
                    ),
                    texts.title1.Sequence
                    (
                        texts.title1.Fade(0.2f, .0f).SetEase(Ease.InElastic, 0.0f, 0.6f)
                    )
                );
            }
            
            {
                texts.title2.StopTweens(sequences: false);
                texts.title2.Spawn
                (
                    texts.title2.Sequence
                    (
                        texts.title2.MoveBy(0.2f, 0f, 800f).SetEase(Ease.InElastic, 0f, 0.6f)
                    ),
                    texts.title2.Sequence
                    (
                        texts.title2.Fade(0.2f, .0f).SetEase(Ease.InElastic, 0.0f, 0.6f)
                    )
                );
            }

            {
                // Ball and plate both wait 0.2 s and then shrink and fade over 0.2 s, so they
                // finish at 0.4 s.
                titleBall.StopTweens(sequences: false);
                titleBall.Spawn
                (
                    titleBall.Sequence
                    (
                        titleBall.Delay(0.2f),
                        titleBall.Fade(0.2f, .0f).SetEase(Ease.InElastic, 0.0f, 0.6f)
                    ),
                    titleBall.Sequence
                    (
                        titleBall.Delay(0.2f),
                        titleBall.Scale(0.2f, .0f).SetEase(Ease.InElastic, 0.0f, 0.6f)
                    )
                );
            }

            {
                titlePlate.StopTweens(sequences: false);
                titlePlate.Spawn
                (
                    titlePlate.Sequence
                    (
                        titlePlate.Delay(0.2f),
                        titlePlate.Fade(0.2f, .0f).SetEase(Ease.InElastic, 0.0f, 0.6f)
                    ),
                    titlePlate.Sequence
                    (
                        titlePlate.Delay(0.2f),
                        titlePlate.Scale(0.2f, .0f).SetEase(Ease.InElastic, 0.0f, 0.6f)
                    )
                );
            }

            {
                texts.title3.StopTweens(sequences: false);
                texts.title3.Spawn
                (
                    texts.title3.Sequence
                    (
                        texts.title3.MoveBy(0.2f, 0f, 800f).SetEase(Ease.InElastic, 0f, 0.6f)
                    ),
                    texts.title3.Sequence
                    (
                        texts.title3.Fade(0.2f, .0f).SetEase(Ease.InElastic, 0.0f, 0.6f)
                    )
                );
            }

            // Interactions are turned off before anything else on the button so it cannot be
            // pressed again during the exit.
            buttons.close.SetInteractions(false);
            buttons.close.StopTweens(sequences: false);
            buttons.close.Spawn
            (
                buttons.close.Sequence
                (
                    buttons.close.Delay(0.0f),
                    buttons.close.MoveBy(0.2f, 0f, -100f).SetEase(Ease.InElastic, 0.0f, 0.6f)
                ),
                buttons.close.Sequence
                (
                    buttons.close.Delay(0.0f),
                    buttons.close.Fade(0.2f, .0f).SetEase(Ease.InElastic, 0.0f, 0.6f)
                )
            );

            // The 0.5 s delay matches the longest exit, the background's 0.3 s delay plus 0.2 s
            // fade, so nothing is destroyed mid-animation.
            Sequence
            (
                Delay(0.5f),
                Finish(delegate ()
                {
                    Destroy();
                    // OnHide runs after Destroy and in turn destroys the close button.
                    OnHide();
                })
            );

            return true;
        }

        #endregion

        #region POPUP

        public override void OnShow()
        {
            base.OnShow();
        }

        public override void OnHide()
        {
            base.OnHide();

            // The close button is destroyed separately from the popup's own Destroy call.
            buttons.close.Destroy(true);
        }

        /// <summary>
        /// Opens the popup for a random item of popup_type; when isItem_new is true the item's
        /// price is charged and the data is saved.
        /// </summary>
        public virtual void Show(Item.ItemType popup_type, System.Action callback, bool isItem_new = true)
        {
            // The callback is kept for OnClose rather than passed to the base Show, so it runs
            // when the popup closes and not when it opens.
            onCloseCallback = callback;
            // The index must be stored before base.Show, because CustomShow reads it and popupType
            // to build the reveal.
            index = controller.hy.store.GetRandomIndex(popup_type, false);
            popupType = popup_type;
            // The item is marked selected before the popup appears, so it is selected even if the
            // reveal is never closed.
            controller.hy.store.GetItemByIndex(popup_type, index).ChangeState(controller, Item.ItemState.SELECTED, false);

            if(isItem_new)
            {
                // The price is charged as a negative currency change, so an item priced 100 gives
                // OnCurrency(-100); Save then stores the new balance.
                controller.ib.OnCurrency(-controller.hy.store.GetItemByIndex(popup_type, index).price);
                controller.ib.Save();
            }

            base.Show(null);
            Telretor.Audio.Sound.Play(audio.action);
        }

        #endregion

        #region CALLBACKS

        /// <summary>
        /// Hides with the callback stored in Show, so that callback runs after the hide rather than
        /// at open time.
        /// </summary>
        public virtual void OnClose()
        {
            base.Hide(onCloseCallback);
        }

        #endregion

        #endregion
    }
}
