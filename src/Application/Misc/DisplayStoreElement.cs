/*
 * Shows one store Item as a tappable tile and acts on taps according to the item's state.
 * OnUpdateData rebuilds the tile from item.state, action, type and category in a fixed series of
 * passes. It clears the badge overlays, swaps the normal and select frames with short tweens, adds
 * the badge for a locked item's unlock route, and creates or animates the ball, plate, song or
 * random preview. __Activate branches on the same state: a selected item closes the store
 * (downloading a song first), a normal item becomes selected, and a locked item opens a social
 * page, plays a reward video or spends currency. Selections and unlocks go through OnChange, which
 * writes the state with item.ChangeState and then asks controller.ih.store to refresh; item must
 * be assigned before OnUpdateData, __Activate or __Hover run, as each reads it without a null
 * check.
 */
using System;
using DG.Tweening;
using Telretor.Audio;
using UnityEngine;

namespace Telretor.Application.Misc
{
    /// <summary>
    /// Builds on the base Button, changing only its __Activate and __Hover hooks; the other
    /// overrides just forward to the base.
    /// </summary>
    public class DisplayStoreElement : Telretor.Entities.Button
    {
        [Header("Entity references")]

        public Controller controller; //!< Controller.

        [Header("DisplayStoreElement references")]

        public States states; //!< States.

        /// <summary>
        /// Preview nodes for the item itself; random, ball and plate take textures built from the
        /// item index, and song is built from the whole item.
        /// </summary>
        public Elements elements; //!< Elements.

        [Header("DisplayStoreElement audio references")]


        public Audio audio; //!< Audio.

        /// <summary>
        /// The item shown; every refresh and tap rereads its state, so setting it through SetItem
        /// or UpdateItem redraws the tile at once.
        /// </summary>
        public Item item;

        // Callbacks

        protected virtual void OnActivate(Item.ItemState state)
        {
            // Stores the state with false as the last argument, then has the store redraw with
            // false.
            item.ChangeState(controller, state, false);
            controller.ih.store.OnUpdateData(false);
        }

        protected virtual void OnChange(Item.ItemState state)
        {
            // Callback handed to every unlock popup and also used when a normal item is tapped; it
            // stores the new state, then has the store redraw.
            item.ChangeState(controller, state, false);
            controller.ih.store.OnUpdateData(false);
        }

        protected virtual void OnUnlock(Item.ItemState state)
        {
            // Same as OnChange except that the third ChangeState argument is true.
            item.ChangeState(controller, state, true);
            controller.ih.store.OnUpdateData(false);
        }

        /// <summary>
        /// GetItem, GetStoreItem and GetElementItem all return the same field here; being virtual,
        /// each can be overridden on its own.
        /// </summary>
        public virtual Item GetItem()
        {
            return item;
        }

        public virtual Item GetStoreItem()
        {
            return item;
        }

        public virtual Item GetElementItem()
        {
            return item;
        }

        public virtual void SetItem(Item item)
        {
            // Assigns and redraws straight away, so a null item fails inside OnUpdateData;
            // UpdateItem does exactly the same.
            this.item = item;
            OnUpdateData();
        }

        public virtual void UpdateItem(Item item)
        {
            this.item = item;
            OnUpdateData();
        }

        /// <summary>
        /// Redraws the tile from the item. The passes below each reread item.state and later passes
        /// override earlier ones: a selected ball, for example, is first created still and then
        /// recreated spinning.
        /// </summary>
        public virtual void OnUpdateData()
        {
            // Clears every unlock badge and preview before the rebuild; the normal, select and
            // update badges are left for the passes below to animate or remove.
            this.DestroyStates();

            Item.ItemState state = this.item.state;

            // Whichever frame does not match the state is shrunk to zero over 0.2 seconds and
            // destroyed when the tween finishes, but only if it is showing.
            if (state != Item.ItemState.SELECTED)
            {
                if (this.states.select.gameObject.activeSelf)
                {
                    this.states.select.Sequence(this.states.select.Scale(0.2, 0f).SetEase(Ease.InSine), this.states.select.Finish(() => this.states.select.Destroy(true)));
                }
            }
            else
            {
                if (this.states.normal.gameObject.activeSelf)
                {
                    this.states.normal.Sequence(this.states.normal.Scale(0.2, 0f).SetEase(Ease.InSine), this.states.normal.Finish(() => this.states.normal.Destroy(true)));
                }
            }

            Item.ItemState secondState = this.item.state;

            if (secondState != Item.ItemState.SELECTED)
            {
                // A frame that is hidden or below full scale, such as one caught mid pop-in,
                // restarts from zero; a fully shown frame is left alone, so repeated refreshes do
                // not replay its animation.
                if (!this.states.normal.gameObject.activeSelf || this.states.normal.GetScale() < 1.0f)
                {
                    this.states.normal.Create(true);
                    this.states.normal.SetScale(0f);
                    this.states.normal.SetFade(0f);
                    this.states.normal.SetPosition(0f, 0f);
                    // Scale and fade each reach 1 over 0.6 seconds with an elastic ease, as two
                    // separate sequences passed to Spawn.
                    this.states.normal.Spawn(this.states.normal.Sequence(this.states.normal.Scale(0.6, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)), this.states.normal.Sequence(this.states.normal.Fade(0.6, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)));
                }

                Item.ItemAction action = this.item.action;

                // The random badge appears only for RANDOM items that are not selected, placed 100
                // units below centre; its running tweens are stopped before the reset.
                if (action == Item.ItemAction.RANDOM && (!this.states.random.gameObject.activeSelf || this.states.random.GetScale() < 1.0f))
                {
                    this.states.random.Create(true);
                    this.states.random.StopTweens();
                    this.states.random.SetScale(0f);
                    this.states.random.SetFade(0f);
                    this.states.random.SetPosition(0f, -100f);
                    this.states.random.Spawn(this.states.random.Sequence(this.states.random.Scale(0.6, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)), this.states.random.Sequence(this.states.random.Fade(0.6, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)));
                }
            }

            Item.ItemState thirdState = this.item.state;

            // Third pass: normal items lose the currency badge, selected items get the select
            // frame, locked items get the badge for their unlock route.
            switch (thirdState)
            {
                case Item.ItemState.NORMAL:
                    if (this.states.currency.gameObject.activeSelf)
                    {
                        // Fades the currency badge out while moving it up by 100 over 0.6 seconds,
                        // destroying it when the move finishes.
                        this.states.currency.Spawn(this.states.currency.Sequence(this.states.currency.Fade(0.6, 0f).SetEase(Ease.InElastic, 0f, 0.6f)), this.states.currency.Sequence(this.states.currency.MoveBy(0.6, 0f, 100f).SetEase(Ease.InElastic, 0f, 0.6f), this.states.currency.Finish(() => this.states.currency.Destroy(true))));
                    }

                    break;
                case Item.ItemState.SELECTED:
                    this.states.select.Create(true);
                    this.states.select.SetScale(0f);
                    this.states.select.SetFade(0f);
                    this.states.select.SetPosition(0f, 0f);
                    this.states.select.Spawn(this.states.select.Sequence(this.states.select.Scale(0.6, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)), this.states.select.Sequence(this.states.select.Fade(0.6, 1f).SetEase(Ease.OutElastic, 0f, 0.6f)));
                    break;

                case Item.ItemState.LOCKED:
                    this.DestroyStates();

                    // Locked songs still show their song preview alongside the route badge.
                    if (this.item.type == Item.ItemType.SONG)
                    {
                        this.elements.song.Create(this.item);
                    }

                    // One route badge is picked by category; a social item gets the badge for its
                    // action, and an action outside the four listed gets none.
                    switch (this.item.category)
                    {
                        case Item.ItemCategory.SOCIAL:
                            switch (this.item.action)
                            {
                                case Item.ItemAction.FACEBOOK:
                                    this.states.facebook.Create(true);
                                    break;

                                case Item.ItemAction.INSTAGRAM:
                                    this.states.instagram.Create(true);
                                    break;

                                case Item.ItemAction.TWITTER:
                                    this.states.twitter.Create(true);
                                    break;

                                case Item.ItemAction.YOUTUBE:
                                    this.states.youtube.Create(true);
                                    break;
                            }

                            break;
                        case Item.ItemCategory.CURRENCY:
                            this.states.currency.Create(this.item);
                            break;

                        case Item.ItemCategory.FLAG:
                            this.states.flag.Create(this.item);
                            break;

                        case Item.ItemCategory.GAME:
                            // The game badge stays while item.games exceeds controller.ib.ku.lk;
                            // once it does not, for example 10 against 10, the refresh itself
                            // opens the unlock popup, whose callback selects the item.
                            if (this.item.games > this.controller.ib.ku.lk)
                            {
                                this.states.game.Create(this.item);
                            }
                            else
                            {
                                this.controller.ii.unlock.index.Show(this.item.index, this.item.type, () => { OnChange(Item.ItemState.SELECTED); });
                            }

                            break;

                        case Item.ItemCategory.VIDEO:
                            // item.video counts reward videos still owed; OnFinishSuceess lowers
                            // it, and at 0 this branch opens the unlock popup instead of showing
                            // the badge.
                            if (this.item.video > 0)
                            {
                                this.states.video.Create(this.item);
                            }
                            else
                            {
                                this.controller.ii.unlock.index.Show(this.item.index, this.item.type, () => { OnChange(Item.ItemState.SELECTED); });
                            }

                            break;

                        case Item.ItemCategory.MISSION:
                            // With missions 3 and 3 complete the requirement is met: the currency
                            // badge is placed 100 units down at full opacity unless already
                            // showing, and the mission badge fades while moving up, then is
                            // destroyed.
                            if (this.item.missions > this.controller.hy.mission.GetCompleteMissions())
                            {
                                this.states.mission.Create(this.item);
                            }
                            else
                            {
                                if (!this.states.currency.gameObject.activeSelf)
                                {
                                    this.states.currency.SetPosition(0f, -100f);
                                    this.states.currency.SetFade(1f);
                                }

                                this.states.currency.Create(this.item);

                                if (this.states.mission.gameObject.activeSelf)
                                {
                                    this.states.mission.Spawn(this.states.mission.Sequence(this.states.mission.Fade(0.6, 0f).SetEase(Ease.InElastic, 0f, 0.6f)), this.states.mission.Sequence(this.states.mission.MoveBy(0.6, 0f, 100f).SetEase(Ease.InElastic, 0f, 0.6f), this.states.mission.Finish(() => this.states.mission.Destroy(true))));
                                }
                            }

                            break;
                    }
                    break;
            }

            Item.ItemState fifthState = this.item.state;

            // Fifth pass: normal items stop the preview tweens, selected items drop the random
            // badge meant only for unselected items.
            switch (fifthState)
            {
                case Item.ItemState.NORMAL:
                    this.elements.random.StopTweens();
                    this.elements.ball.StopTweens();
                    this.elements.plate.StopTweens();
                    break;

                case Item.ItemState.SELECTED:
                    this.states.random.Destroy(true);
                    break;
            }

            Item.ItemState sixthState = this.item.state;

            Item.ItemAction sixthAction;

            // Sixth pass, for normal and selected items: strip every unlock badge and preview,
            // then create the still preview.
            switch (sixthState)
            {
                case Item.ItemState.NORMAL:
                case Item.ItemState.SELECTED:
                    this.states.video.Destroy(true);
                    this.states.flag.Destroy(true);
                    this.states.currency.Destroy(true);
                    this.states.facebook.Destroy(true);
                    this.states.instagram.Destroy(true);
                    this.states.twitter.Destroy(true);
                    this.states.youtube.Destroy(true);
                    this.states.update.Destroy(true);
                    this.states.game.Destroy(true);

                    this.elements.random.Destroy(true);
                    this.elements.ball.Destroy(true);
                    this.elements.plate.Destroy(true);

                    // Unity's object truth test skips the song element when it is unassigned or
                    // destroyed.
                    if (this.elements.song)
                    {
                        this.elements.song.Destroy(true);
                    }

                    this.states.normal.SetPosition(0f, 0f);

                    sixthAction = this.item.action;

                    // RANDOM items show the random node rotating by -100 on Y over 3 seconds,
                    // looped incrementally so the angle keeps growing; the break skips the type
                    // preview.
                    if (sixthAction == Item.ItemAction.RANDOM)
                    {
                        this.elements.random.Create(true);
                        this.elements.random.SetTexture("Balls/" + this.item.index);
                        this.elements.random.Sequence(this.elements.random.RotateBy(3.0f, 0, -100, 0), this.elements.random.Loops(LoopType.Incremental));
                        break;
                    }

                    switch (this.item.type)
                    {
                        case Item.ItemType.BALL:
                            this.elements.ball.Create(true);
                            this.elements.ball.SetTexture("Balls/" + this.item.index);
                            break;

                        case Item.ItemType.PLATE:
                            this.elements.plate.Create(true);
                            this.elements.plate.SetTexture("Plates/" + this.item.index);
                            // Plates are tilted to -45 and -10 degrees and left still in this
                            // pass.
                            this.elements.plate.SetRotation(-45f, -10f, 0f);
                            break;

                        case Item.ItemType.SONG:
                            this.elements.song.Create(this.item);
                            break;
                    }

                    break;
            }

            Item.ItemState seventhState = this.item.state;

            // Seventh pass: a selected non-random item's preview is created again with motion
            // added, overriding the still one from the sixth pass.
            switch (seventhState)
            {
                case Item.ItemState.SELECTED:
                    Item.ItemAction seventhAction = this.item.action;

                    if (seventhAction != Item.ItemAction.RANDOM)
                    {
                        switch (this.item.type)
                        {
                            case Item.ItemType.BALL:
                                this.elements.ball.Create(true);
                                this.elements.ball.SetTexture("Balls/" + this.item.index);
                                // The ball rotates by -100 on Y every 3 seconds without end.
                                this.elements.ball.Sequence(this.elements.ball.RotateBy(3.0f, 0, -100, 0), this.elements.ball.Loops(LoopType.Incremental));
                                break;

                            case Item.ItemType.SONG:
                                this.elements.song.Create(this.item);
                                break;

                            case Item.ItemType.PLATE:
                                this.elements.plate.Create(true);
                                this.elements.plate.SetTexture("Plates/" + this.item.index);
                                // The plate starts at -60 on Y, swings to 60 and back over 3
                                // seconds each way, and the loop restarts, so one cycle lasts 6
                                // seconds.
                                this.elements.plate.SetRotation(-45f, -60f, 0f);
                                this.elements.plate.Sequence(this.elements.plate.Rotate(3.0f, -45f, 60f, 0f), this.elements.plate.Rotate(3.0f, -45f, -60f, 0f), this.elements.plate.Loops(LoopType.Restart));
                                break;
                        }
                    }

                    break;

                case Item.ItemState.LOCKED:
                    // Locked items never keep a ball or plate preview.
                    this.elements.ball.Destroy(true);
                    this.elements.plate.Destroy(true);

                    // The update badge shows only when item.update is exactly 1.
                    if (this.item.update == 1)
                    {
                        this.states.update.Create(true);
                    }

                    if (this.item.type == Item.ItemType.SONG)
                    {
                        this.elements.song.Create(this.item);
                    }

                    break;
            }

            // Leaves the normal frame centred whenever it is showing.
            if (this.states.normal.gameObject.activeSelf)
            {
                this.states.normal.SetPosition(0f, 0f);
            }
        }

        private void DestroyStates()
        {
            // Destroys each unlock badge, the random badge and all preview nodes; the normal,
            // select and update badges are not touched.
            this.states.video.Destroy(true);
            this.states.flag.Destroy(true);
            this.states.currency.Destroy(true);
            this.states.facebook.Destroy(true);
            this.states.instagram.Destroy(true);
            this.states.twitter.Destroy(true);
            this.states.youtube.Destroy(true);
            this.states.random.Destroy(true);
            this.states.mission.Destroy(true);
            this.states.game.Destroy(true);

            this.elements.random.Destroy(true);
            this.elements.ball.Destroy(true);
            this.elements.plate.Destroy(true);

            if (this.elements.song)
            {
                this.elements.song.Destroy(true);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        private void OnFinishSuceess(bool b)
        {
            // Reward callback of the video ad: on true one owed video is used up, saved and the
            // tile redrawn; on false nothing changes. For a VIDEO item with video 1, the count
            // becomes 0 and the redraw opens the unlock popup.
            if (b)
            {
                this.item.video--;
                this.item.Save(false);
                this.OnUpdateData();
            }
        }

        // Implements

        protected override void __Activate()
        {
            // Runs the base activation first, then branches on the item's state.
            base.__Activate();

            Item.ItemState state = this.item.state;

            switch (state)
            {
                case Item.ItemState.SELECTED:
                    // Selected items update the controller's indexes, then close the store.
                    this.controller.ie.UpdateIndexes();

                    if (this.item.type == Item.ItemType.SONG)
                    {
                        this.controller.ih.store.Hide();

                        // Songs also destroy controller.hz and start the download; StartSong runs
                        // only from its completion callback.
                        this.controller.hz.Destroy(true);
                        this.controller.hy.songs.DownloadSong(() => this.StartSong());
                    }
                    else
                    {
                        this.controller.ih.store.Hide();
                    }

                    break;

                case Item.ItemState.NORMAL:
                    // Tapping a normal item selects it and has the store redraw, then plays the
                    // selected sound.
                    this.OnChange(Item.ItemState.SELECTED);
                    Sound.Play(this.audio.selected);
                    break;

                case Item.ItemState.LOCKED:
                    Item.ItemCategory thirdCategory = this.item.category;

                    switch (thirdCategory)
                    {
                        case Item.ItemCategory.SOCIAL:
                            switch (this.item.action)
                            {
                                case Item.ItemAction.FACEBOOK:
                                    Telretor.Platform.Media.OpenPublisherFacebook();
                                    break;
                                case Item.ItemAction.INSTAGRAM:
                                    Telretor.Platform.Media.OpenPublisherInstagram();
                                    break;
                                case Item.ItemAction.TWITTER:
                                    Telretor.Platform.Media.OpenPublisherTwitter();
                                    break;
                                case Item.ItemAction.YOUTUBE:
                                    Telretor.Platform.Media.OpenPublisherYoutube();
                                    break;
                            }

                            // After the page opens, the unlock popup follows 0.5 seconds later
                            // through the controller's sequence.
                            controller.Sequence(controller.Delay(0.5f), controller.Finish(() => ShowUnlock()));

                            break;
                        default:
                            // Every non-social category lands here, and owed videos come first:
                            // while item.video is above 0 a tap plays a reward video whatever the
                            // category.
                            if (this.item.video > 0)
                            {
                                // The reward flag goes to OnFinishSuceess; the other callback's
                                // flag shows or hides controller.ii.process.
                                Telretor.Platform.Ad.Show(Telretor.Platform.Ad.Key.VIDEO, (reward) => OnFinishSuceess(reward), (error) => OnInternet(error));
                            }
                            else if (this.item.missions > this.controller.hy.mission.GetCompleteMissions())
                            {
                            }
                            else
                            {
                                // The same test as the badge: a games count that has reached the
                                // requirement unlocks the item free, with no price check.
                                if (this.item.games <= this.controller.ib.ku.lk)
                                {
                                    // Opens the unlock popup, whose callback selects the item, and
                                    // redraws the tile at once.
                                    this.controller.ii.unlock.index.Show(this.item.index, this.item.type, () => { OnChange(Item.ItemState.SELECTED); });
                                    OnUpdateData();
                                }

                                else if (this.controller.GetCurrency() >= this.item.price)
                                {
                                    // The currency must be at least the price: with 800 and price
                                    // 500 the balance drops to 300 through a negative OnCurrency,
                                    // then the popup opens and controller.ib saves.
                                    this.controller.ib.OnCurrency(-this.item.price);
                                    this.controller.ii.unlock.index.Show(this.item.index, this.item.type, () => { OnChange(Item.ItemState.SELECTED); });
                                    this.controller.ib.Save();
                                }
                                else
                                {
                                    // Too little currency: the tile shakes +10, -20, +20, -10 on X
                                    // in four 0.1-second steps, ending where it began, and
                                    // controller.ib.no shakes the same way after a 0.4-second
                                    // delay.
                                    this.Sequence(this.MoveBy(0.1, 10f, 0f).SetEase(Ease.InSine), this.MoveBy(0.1, -20f, 0f).SetEase(Ease.InSine), this.MoveBy(0.1, 20f, 0f).SetEase(Ease.InSine), this.MoveBy(0.1, -10f, 0f).SetEase(Ease.InSine));
                                    this.controller.ib.no.Sequence(this.controller.ib.no.Delay(0.4), this.controller.ib.no.MoveBy(0.1, 10f, 0f).SetEase(Ease.InSine), this.controller.ib.no.MoveBy(0.1, -20f, 0f).SetEase(Ease.InSine), this.controller.ib.no.MoveBy(0.1, 20f, 0f).SetEase(Ease.InSine), this.controller.ib.no.MoveBy(0.1, -10f, 0f).SetEase(Ease.InSine));
                                    // The cancel sound plays through OnShakeFinish 0.5 seconds
                                    // after the error sound, which starts at once.
                                    this.Sequence(this.Delay(0.5f), this.Finish(() => OnShakeFinish()));
                                    Sound.Play(this.audio.error);
                                }
                            }
                            break;
                    }
                    break;
            }
        }

        protected override void __Press()
        {
            base.__Press();
        }

        protected override void __Release()
        {
            base.__Release();
        }

        protected override void __Hover()
        {
            // Hover feedback runs only for selected items; all other states skip the base hover.
            if (this.item.state == Item.ItemState.SELECTED)
            {
                base.__Hover();
            }
        }

        protected override void __Enable()
        {
            base.__Enable();
        }

        protected override void __Disable()
        {
            base.__Disable();
        }

        private void StartSong()
        {
            // isTest and il are set before ChangeState, so both are already in place when the game
            // state is entered with 0.
            this.controller.ib.isTest = false;
            this.controller.il = Controller.e.NONE;
            this.controller.ChangeState(Controller.e.GAME, 0);
        }

        private void OnInternet(bool b)
        {
            // true shows controller.ii.process, false hides it.
            if (b)
            {
                this.controller.ii.process.Show();
            }
            else
            {
                this.controller.ii.process.Hide();
            }
        }

        private void OnShakeFinish()
        {
            Sound.Play(this.audio.cancel);
        }

        private void ShowUnlock()
        {
            // The same popup and selecting callback used elsewhere, reached here after a social
            // page opens.
            this.controller.ii.unlock.index.Show(this.item.index, this.item.type, () => OnChange(Item.ItemState.SELECTED));
        }

        [Serializable]
        public struct Audio
        {
            /// <summary>
            /// error plays when a purchase is refused, cancel 0.5 seconds later, and selected when
            /// a normal item is chosen.
            /// </summary>
            public AudioSource cancel;
            public AudioSource error;
            public AudioSource selected;
        }

        [Serializable]
        public struct Elements
        {
            /// <summary>
            /// random and ball load Balls/ textures, plate loads Plates/, each suffixed with the
            /// item index; song is built from the item.
            /// </summary>
            public Node random;
            public Node ball;
            public Node plate;
            public DisplaySongElement song;
        }

        [Serializable]
        public struct States
        {
            /// <summary>
            /// One badge per unlock route or social action, plus the normal and select frames that
            /// swap on selection and an update badge shown for item.update 1.
            /// </summary>
            public DisplayStoreElementState random;
            public DisplayStoreElementState facebook;
            public DisplayStoreElementState instagram;
            public DisplayStoreElementState twitter;
            public DisplayStoreElementState youtube;
            public DisplayStoreElementState currency;
            public DisplayStoreElementState video;
            public DisplayStoreElementState flag;
            public DisplayStoreElementState mission;
            public DisplayStoreElementState normal;
            public DisplayStoreElementState select;
            public DisplayStoreElementState update;
            public DisplayStoreElementState game;
        }
    }
}
