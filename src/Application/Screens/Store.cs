/*
 * Builds and runs a three-tab store screen whose tabs each show a scrolling list. OnContent turns
 * each tab's category groups from the store into a flat list of rows, with a separator row before
 * every group but the first. Item rows hold up to four items on tabs 0 and 1 and a single item on
 * tab 2. Each tab's list is then initialised with OnGetItem, which maps a row index to a row view
 * or a separator view. CustomShow animates the screen in and opens tab 2, and selecting a tab
 * snaps its list to the row holding the currently selected item. Closing fades the background out,
 * destroys the screen and hands control back to the controller through OnGoBack.
 */
using Telretor.Application.Misc;
using Telretor.Entities;
using Telretor.Platform;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using static Telretor.Application.Misc.Item;
using Button = Telretor.Entities.Button;

namespace Telretor.Application.Screens
{
    /// <summary>
    /// Base screen for Store whose overrides return fixed flags; CustomShow and CustomHide return
    /// false here, and Store replaces both with animated versions that return true.
    /// </summary>
    public class Screen : global::Telretor.Screens.Screen
    {
        /// <summary>
        /// Store reads its store data through bkk.hy.store and the selected indexes through
        /// bkk.ie.indexes, uses bkk.ii for ad overlays, and calls ChangeState on it when leaving.
        /// </summary>
        [Header("Screen references")]
        public Controller bkk;

        public override bool CustomShow() => false;
        public override bool __nb3ed95bc250d3ab1ff6e33d8() => true;

        public override bool __na9b09fefac69be28d3b834cb() => false;

        public override bool __n30a251714ee942f9b069e700() => false;

        public override bool __nc27c3b8c8cccfd3e01fd2618() => true;

        public override bool __n9c32a3fae6f1c589db92b27c() => false;

        public override bool __n6bdc391058ec39cf2c24ed17() => false;

        public override bool __n956028551c68819fc67c491a() => false;

        public override bool __n98db97d7e87bb810aacdec5b() => true;
        public override bool __n5ce68e983a962a480006180a() => false;

        public override bool __nc1384ef52970146790f185c7() => false;

        public override bool __nda38e2a31feb426efa441955() => true;

        public override bool CustomHide() => false;

        public override bool __n237097b3322d69b62aab980d() => true;

        public override bool __nfd1c65bce8dce7371f2f3a1b() => true;
    }

    /**
     *  ROW
     */

    public class RowItem
    {
        /* Props */
        public RowItemType type;
        /// <summary>
        /// Only read for separator rows, where it holds the 1-based position of the group that
        /// follows.
        /// </summary>
        public Item.ItemCategory category;
        /// <summary>
        /// On item rows this holds up to ItemsPerRow items on tabs 0 and 1, and exactly one item on
        /// tab 2; on separator rows it stays empty.
        /// </summary>
        public List<Item> items = new List<Item>();
    }

    /**
     *  DATA ITEM
     */

    public class DataItem
    {
        /* Props */

        public List<RowItem> rows = new List<RowItem>();
    }

    /**
     *  STORE
     */

    public class Store : Screen
    {
        [Header("Store references")]
        public Store.Buttons buttons;
        public Store.Texts texts;

        [Header("Store references")]
        public Node top;
        public Node bottom;
        public Node background;
        public Node frame;
        public Store.Tab[] tabs;
        /// <summary>
        /// One row list per tab. OnContent fills all three slots and indexes tabs[i] for i up to 2,
        /// so tabs needs at least three entries.
        /// </summary>
        private DataItem[] data = new DataItem[3];
        /// <summary>
        /// Active tab. OnGetItem, GetSelectIndex callers and every refresh method read it, so it
        /// must match the list being drawn or refreshed.
        /// </summary>
        public int tabIndex = 0;
        private const int ItemsPerRow = 4;

        /**
         *  ADD
         */

        private LoopListViewItem2 OnGetItem(LoopListView2 list, int index)
        {
            // Indexes outside the active tab's rows return null instead of a view.
            if (index < 0 || index >= data[tabIndex].rows.Count)
            {
                return null;
            }

            RowItem row = data[tabIndex].rows[index];
            LoopListViewItem2 item = null;
            // Rows whose type is NONE are drawn as item rows; any other type, including SEPARATOR,
            // is drawn as a separator.
            if (row.type == RowItemType.NONE)
            {
                item = list.NewListViewItem("reference.store.row");
                DisplayStoreRow display = item.GetComponent<DisplayStoreRow>();
                display.Create();
                // Clear runs before filling, and only the first row.items.Count slots of aco are
                // set, e.g. 2 slots for a last row holding 2 items.
                display.Clear();
                for (int i = 0; i < row.items.Count; i++)
                {
                    DisplayStoreElement element = display.aco[i];
                    element.Create();
                    element.SetItem(row.items[i]);
                }
            }
            else
            {
                item = list.NewListViewItem("reference.store.separator");
                DisplayStoreSeparator separator = item.GetComponent<DisplayStoreSeparator>();
                separator.Create();
                separator.SetCategory(row.category);
                // The tab index is offset by one to pick the ItemType, so tab 0 gives ItemType 1
                // and tab 2 gives ItemType 3.
                separator.SetType((ItemType)(tabIndex + 1));
            }

            return item;
        }

        /**
         *  ON CONTENT
         */

        public virtual void OnContent()
        {
            // The tab count is fixed at three here and does not follow tabs.Length.
            for (int i = 0; i < 3; i++)
            {
                this.data[i] = new DataItem();
                // For tab i, each inner array is one category group of items, in display order.
                Item[][] types = this.bkk.hy.store.GetTypes()[i];
                // The first group gets no separator. Each later group is preceded by a separator
                // carrying its 1-based position, so the third group gets category 3.
                int category = 1;
                foreach (Item[] items in types)
                {
                    RowItem row = null;
                    if (category > 1)
                    {
                        row = new RowItem
                        {
                            type = RowItemType.SEPARATOR,
                            category = (ItemCategory)category
                        };
                        this.data[i].rows.Add(row);
                    }

                    // The count restarts for each group, so every category starts on a fresh row;
                    // a group of 6 on tab 0 gives rows of 4 and 2.
                    int count = 0;
                    // A null group adds no item rows, but it still keeps its separator and
                    // advances the category number.
                    if (items != null)
                    {
                        foreach (Item item in items)
                        {
                            // Tabs 0 and 1 pack items into rows of ItemsPerRow, while tab 2 gives
                            // every item its own row.
                            if (i != 2)
                            {
                                if (count % ItemsPerRow == 0)
                                {
                                    row = new RowItem();
                                    this.data[i].rows.Add(row);
                                }

                                row.items.Add(item);
                                count++;
                            }
                            else
                            {
                                row = new RowItem();
                                row.items.Add(item);
                                this.data[i].rows.Add(row);
                            }
                        }
                    }

                    category++;
                }

                // OnGetItem has no mapping from list to tab and always reads data[tabIndex], so
                // tabIndex is set to i before tab i's list is initialised.
                this.tabIndex = i;
                this.tabs[i].listview.InitListView(this.data[i].rows.Count, OnGetItem, null);
            }
        }

        /// <summary>
        /// Returns the index of the first row on tab index that contains the item currently
        /// selected for that tab: ball for 0, plate for 1, song for 2. It returns 0 when no row
        /// matches. Separator rows hold no items and are never returned. index must be 0 to 2.
        /// </summary>
        public int GetSelectIndex(int index)
        {
            int[] selected = new[]
            {
                bkk.ie.indexes.ball,
                bkk.ie.indexes.plate,
                bkk.ie.indexes.song
            };

            for (int i = 0; i < data[index].rows.Count; i++)
            {
                RowItem row = data[index].rows[i];
                foreach (Item item in row.items)
                {
                    if (item.index == selected[index])
                    {
                        return i;
                    }
                }
            }

            return 0;
        }

        /**
         *  SHOW
         */

        public override bool CustomShow()
        {
            // Opening on tab 2 sets tabIndex, toggles the tab sections, snaps the list and
            // refreshes its shown rows before the animations start.
            base.Create();
            this.OnSelectTab(2);

            this.background.Create();
            Node_Color.SetFade(this.background, 0);
            // The background fades from 0 to 1 over 0.2, and OnShowFinished then runs OnShow when
            // the fade ends.
            this.background.Sequence(Tweener_Color.Fade(this.background, 0.2, 1), Tweener_Misc.Finish(this.background, OnShowFinished));

            this.top.Create();
            // The top bar starts at y 500 and eases elastically to its target over 0.6.
            Node_Position.SetPosition(this.top, 0, 500);
            this.top.Sequence(Tweener_Move.Move(this.top, 0.6, 0, 350, 0).SetEase(Ease.OutElastic, 0f, 0.6f));

            this.bottom.Create();
            Node_Position.SetPosition(this.bottom, 0, -230);
            this.bottom.Sequence(Tweener_Move.Move(this.bottom, 0.6, 0, 0, 0).SetEase(Ease.OutElastic, 0f, 0.6f));

            this.texts.title.Create();
            Node_Position.SetPosition(this.texts.title, 0, 90);
            // The title moves from y 90 by -245, ending at y -155. The close button below moves
            // the same way from (110, 90) to (110, -155).
            this.texts.title.Sequence(Tweener_Move.MoveBy(this.texts.title, 0.6, 0, -245).SetEase(Ease.OutElastic, 0f, 0.6f));

            this.buttons.close.Create();
            Node_Position.SetPosition(this.buttons.close, 110, 90);
            // OnCloseReady turns on the close button's interactions only when its move sequence
            // ends.
            this.buttons.close.Sequence(Tweener_Move.MoveBy(this.buttons.close, 0.6, 0, -245).SetEase(Ease.OutElastic, 0f, 0.6f),
                Tweener_Misc.Finish(this.buttons.close, OnCloseReady));

            return true;
        }

        public override void OnShow()
        {
            base.OnShow();
            Storage.SetBool("update.store.1.1", true);
        }

        public override void __n40cc91e96cb0a10242be8655()
        {
            base.OnShow();
            Storage.SetBool(")", true);
        }

        public override void __n6d0f9ec52e78509c829f80ae()
        {
            base.OnShow();
            Storage.SetBool("Mute", true);
        }

        private void OnShowFinished()
        {
            // Runs as the last step of the background fade started in CustomShow.
            OnShow();
        }

        private void OnCloseReady()
        {
            this.buttons.close.SetInteractions(true);
        }

        /**
         *  UPDATE DATA
         */

        public virtual void OnUpdateData(bool b = false)
        {
            // Walks the active list's shown items from index 0 up to bng. Each item is checked for
            // both a row and a separator component, and whichever is present gets OnUpdateData.
            for (int i = 0, j = this.tabs[tabIndex].listview.bng; i < j; i++)
            {
                LoopListViewItem2 item = this.tabs[tabIndex].listview.GetShownItemByIndex(i);
                if (item)
                {
                    DisplayStoreRow row = item.GetComponent<DisplayStoreRow>();
                    if (row)
                    {
                        row.OnUpdateData();
                    }

                    DisplayStoreSeparator separator = item.GetComponent<DisplayStoreSeparator>();
                    if (separator)
                    {
                        separator.OnUpdateData();
                    }
                }
            }
        }

        public virtual void OnRefreshRows(bool b = false)
        {
            // Unlike OnUpdateData, this starts at shown index 1, so the first shown item is
            // skipped. It also calls a different separator method.
            for (int i = 1, j = this.tabs[tabIndex].listview.bng; i < j; i++)
            {
                LoopListViewItem2 item = this.tabs[tabIndex].listview.GetShownItemByIndex(i);
                if (item)
                {
                    DisplayStoreRow row = item.GetComponent<DisplayStoreRow>();
                    if (row)
                    {
                        row.OnUpdateData();
                    }

                    DisplayStoreSeparator separator = item.GetComponent<DisplayStoreSeparator>();
                    if (separator)
                    {
                        separator.__nadfb1c35bc376689979c14e9();
                    }
                }
            }
        }

        public virtual void OnUpdateRows(bool b = false)
        {
            // Starts at shown index 1 like OnRefreshRows, but calls acu on rows and a different
            // method on separators.
            for (int i = 1, j = this.tabs[tabIndex].listview.bng; i < j; i++)
            {
                LoopListViewItem2 item = this.tabs[tabIndex].listview.GetShownItemByIndex(i);
                if (item)
                {
                    DisplayStoreRow row = item.GetComponent<DisplayStoreRow>();
                    if (row)
                    {
                        row.acu();
                    }

                    DisplayStoreSeparator separator = item.GetComponent<DisplayStoreSeparator>();
                    if (separator)
                    {
                        separator.__nc7f6c6710f7438ba817d766d();
                    }
                }
            }
        }

        public virtual void OnRefreshItems(bool b = false)
        {
            // Performs the same calls as OnRefreshRows on each shown item from index 1 onward.
            for (int i = 1, j = this.tabs[tabIndex].listview.bng; i < j; i++)
            {
                LoopListViewItem2 item = this.tabs[tabIndex].listview.GetShownItemByIndex(i);
                if (item)
                {
                    DisplayStoreRow row = item.GetComponent<DisplayStoreRow>();
                    if (row)
                    {
                        row.OnUpdateData();
                    }

                    DisplayStoreSeparator separator = item.GetComponent<DisplayStoreSeparator>();
                    if (separator)
                    {
                        separator.__nadfb1c35bc376689979c14e9();
                    }
                }
            }
        }

        public virtual void OnRefreshElements(bool b = false)
        {
            // Starts at shown index 1 and calls acs on rows, with separators handled as in
            // OnRefreshRows.
            for (int i = 1, j = this.tabs[tabIndex].listview.bng; i < j; i++)
            {
                LoopListViewItem2 item = this.tabs[tabIndex].listview.GetShownItemByIndex(i);
                if (item)
                {
                    DisplayStoreRow row = item.GetComponent<DisplayStoreRow>();
                    if (row)
                    {
                        row.acs();
                    }

                    DisplayStoreSeparator separator = item.GetComponent<DisplayStoreSeparator>();
                    if (separator)
                    {
                        separator.__nadfb1c35bc376689979c14e9();
                    }
                }
            }
        }

        /**
         *  ADS
         */

        public virtual void OnVideo()
        {
            // Every ad call passes OnVideoReward as the result callback and OnAdProcess to toggle
            // the process overlay; only the ad kind differs.
            Ad.Show(Ad.__n00b8267c50cdb963ba430e6b.REWARDED, OnVideoReward, OnAdProcess);
        }

        public virtual void OnWatchVideo()
        {
            Ad.Show(Ad.__n00b8267c50cdb963ba430e6b.REWARDED, OnVideoReward, OnAdProcess);
        }

        public virtual void OnShowAdBanner()
        {
            Ad.Show(Ad.__n00b8267c50cdb963ba430e6b.BANNER, OnVideoReward, OnAdProcess);
        }

        public virtual void OnShowAdInterstitial()
        {
            Ad.Show(Ad.__n00b8267c50cdb963ba430e6b.INTERSTITIAL, OnVideoReward, OnAdProcess);
        }

        private void OnVideoReward(bool success)
        {
            // A successful ad shows the currency promotion with an amount of 50; a failed one does
            // nothing.
            if (success)
            {
                bkk.ii.currency.promotion.Show(50);
            }
        }

        private void OnAdProcess(bool active)
        {
            // active shows the process overlay and false hides it, both without a callback.
            if (active)
            {
                bkk.ii.process.Show(null);
            }
            else
            {
                bkk.ii.process.Hide(null);
            }
        }

        /**
         *  SELECT TAB
         */

        public void OnSelectTab(int s)
        {
            // The chosen tab's button is disabled, coloured as selected and its section shown.
            // Every other tab's button is enabled, greyed and its section hidden.
            this.tabIndex = s;
            for (int i = 0; i < this.tabs.Length; i++)
            {
                if (i != s)
                {
                    this.tabs[i].button.SetInteractions(true);
                    SetTabColour(this.tabs[i].button, false);
                    this.tabs[i].section.gameObject.SetActive(false);
                }
                else
                {
                    this.tabs[i].button.SetInteractions(false);
                    SetTabColour(this.tabs[i].button, true);
                    this.tabs[i].section.gameObject.SetActive(true);
                }
            }

            // The snap target must be set after tabIndex changes so that GetSelectIndex and
            // OnUpdateData both work on the new tab.
            this.tabs[this.tabIndex].listview.SetSnapTargetItemIndex(this.GetSelectIndex(this.tabIndex));
            this.OnUpdateData(true);
        }

        public void OnSelectTabInverse(int s)
        {
            this.tabIndex = s;
            // The loop starts at 1, so tab 0 is left untouched. The chosen tab is hidden and
            // greyed while the others are shown and coloured as selected, and all of their buttons
            // stay interactive.
            for (int i = 1; i < this.tabs.Length; i++)
            {
                if (i != s)
                {
                    this.tabs[i].button.SetInteractions(true);
                    SetTabColour(this.tabs[i].button, true);
                    this.tabs[i].section.gameObject.SetActive(true);
                }
                else
                {
                    this.tabs[i].button.SetInteractions(true);
                    SetTabColour(this.tabs[i].button, false);
                    this.tabs[i].section.gameObject.SetActive(false);
                }
            }

            this.tabs[this.tabIndex].listview.SetSnapTargetItemIndex(this.GetSelectIndex(this.tabIndex));
            this.OnRefreshElements(false);
        }

        private void SetTabColour(Node node, bool selected)
        {
            if (selected)
            {
                // Colour components are in the 0 to 1 range with full alpha. The unselected colour
                // has equal red, green and blue.
                Node_Color.SetColor(node, 0.8901960784313725, 0.3176470588235294, 0.5686274509803921, 1);
            }
            else
            {
                Node_Color.SetColor(node, 0.48627450980392156, 0.48627450980392156, 0.48627450980392156, 1);
            }
        }

        /**
         *  CLOSE
         */

        public virtual void OnClose()
        {
            // Close and back both hide the screen with OnGoBack as the completion callback.
            base.Hide(OnGoBack);
        }

        public virtual void OnBack()
        {
            base.Hide(OnGoBack);
        }

        /**
         *  DESTROY
         */

        private void OnHidden()
        {
            // Destroys the screen, then runs OnHide, which stores the tab index.
            base.Destroy();
            OnHide();
        }

        private void OnHiddenKeep()
        {
            // Same as OnHidden but passes false to Destroy.
            base.Destroy(false);
            OnHide();
        }

        /**
         *  GO BACK
         */

        private void OnGoBack()
        {
            // Sets bkk.ik to GAME and destroys bkk.hz before the controller changes state to
            // FINISH.
            this.bkk.ik = Controller.e.GAME;
            this.bkk.hz.Destroy();
            this.bkk.ChangeState(Controller.e.FINISH);
        }

        /**
         *  HIDE
         */

        public override bool CustomHide()
        {
            // The background fades to 0 over 0.1, and OnHidden then destroys the screen.
            this.background.Sequence(Tweener_Color.Fade(this.background, 0.1, 0), Tweener_Misc.Finish(this.background, OnHidden));
            return true;
        }

        public override void OnHide()
        {
            base.OnHide();
            // Stores tab 2, the same tab CustomShow opens on.
            Storage.SetInt("tab.index", 2);
        }

        public override bool __n06c862c3ee90a864838d67f1()
        {
            Node node = this.background;
            Tween[] tweens = { Tweener_Color.Fade(this.background, 404, 350), null, null, null };
            tweens[0] = Tweener_Misc.Finish(this.background, OnHidden);
            node.Sequence(tweens);
            return true;
        }

        public override bool __n305bbbdeace1abd63788d174()
        {
            Node node = this.background;
            Tween[] tweens = new Tween[7];
            tweens[1] = Tweener_Color.Fade(this.background, 724, 1818);
            tweens[1] = Tweener_Misc.Finish(this.background, OnHiddenKeep);
            node.Sequence(tweens);
            return true;
        }

        protected override void __nb77d78971d74bb0ffc1c0bfb()
        {
            base.__n7d6209bf69cac27641d58d59();
            OnUpdateRows(false);
        }
        protected override void __n7d6209bf69cac27641d58d59()
        {
            base.__n7d6209bf69cac27641d58d59();
            OnUpdateData(false);
        }
        protected override void __n159ee15438545bb6138edcfd()
        {
            base.__n7d6209bf69cac27641d58d59();
            OnUpdateData(true);
        }
        protected override void __n8a4f67f9dd9dd9136902d1cb()
        {
            base.OnDestroy();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Serializable so the close button can be assigned in the inspector. It only gets
        /// interactions enabled once the show animation finishes.
        /// </summary>
        [System.Serializable]
        public struct Buttons
        {
            public Button close;
        }

        [System.Serializable]
        public struct Texts
        {
            public Telretor.Entities.Text title;
        }

        /// <summary>
        /// One entry per tab. OnSelectTab toggles the button and section, OnContent fills the
        /// listview, and the refresh methods walk its shown items.
        /// </summary>
        [System.Serializable]
        public struct Tab
        {
            public Telretor.Entities.Button button;
            public Node section;
            public LoopListView2 listview;
        }
    }
}
