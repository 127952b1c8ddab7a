/*
 * Builds and queries the store's item catalogue. LoadData creates a new Structure, turns the song
 * list (remote config, else bundled JSON) into song items with lock states, resets every item and
 * reports the unlocked song count. Every query walks the same three-level layout from
 * Structure.GetTypes: item groups (balls, plates, songs), then category arrays, then items. The
 * queries filter by type, category, state and action to count items, find one by index, find the
 * selected index or draw a random index. Before LoadData runs, structure is null, and GetTypes
 * returns null.
 */
namespace Telretor.Application
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Telretor.Application.Misc;
    using Telretor.Application.Entities;
    using Telretor.Platform;

    public class ControllerStore : Entity
    {
        /// <summary>
        /// Set only by LoadData; the count overloads that take a bool return 0 while it is null.
        /// </summary>
        protected Structure structure;

        public ControllerStore()
        {
        }

        protected override void OnStart()
        {
            base.OnStart();
        }
        public void LoadData()
        {
            structure = new Structure();
            // Structure's constructor leaves these fields null, so on a new Structure each group
            // is created here; balls and plates keep their empty category arrays.
            if(structure.plates == null)
            {
                structure.plates = new Structure.Plates();
            }
            if (structure.songs == null)
            {
                structure.songs = new Structure.Songs();
            }
            if (structure.balls == null)
            {
                structure.balls = new Structure.Balls();
            }
            SongList songlist = null;
            // The song list comes from the same source as ControllerSongs.LoadListSong, so store
            // indexes line up with the order of the levels.
            string text = Telretor.Platform.Firebase.GetString(Settings.GetSongConfig());
            if (text.Length > 0)
            {
                songlist = controller.hy.songs.LoadSongFromText(text);
            }
            else
            {
                songlist = Json.Get<SongList>("structure.songs");
            }
            List<Item> items = new List<Item>();
            int num = 0;
            foreach (SongInfo songInfo in songlist.data)
            {
                Item item = new Item();
                // Indexes run 0, 1, 2… in config order; num is incremented here, so it already
                // counts the current song.
                item.index = num++;
                item.type = Item.ItemType.SONG;

                // The song's Value always becomes the price and is also copied to games or video
                // for those unlock types.
                item.price = songInfo.Value;
                item.category = Item.ItemCategory.NONE;
                var unlockType = songInfo.UnlockType;
                // Only "GAME" and "VIDEO" lock a song; any other unlock type leaves the category
                // NONE and the state NORMAL.
                if (unlockType == "GAME")
                {
                    item.category = Item.ItemCategory.GAME;
                    item.games = songInfo.Value;
                }
                else if (unlockType == "VIDEO")
                {
                    item.category = Item.ItemCategory.VIDEO;
                    item.video = songInfo.Value;
                }

                if (item.category != Item.ItemCategory.NONE)
                {
                    item.state = Item.ItemState.LOCKED;
                }
                else
                {
                    item.state = Item.ItemState.NORMAL;
                }
                
                // num is 1 only for the first song, which is always marked SELECTED even when it
                // would be locked. For example, unlock types "", "GAME", "VIDEO" give states
                // SELECTED, LOCKED, LOCKED.
                if (num == 1)
                {
                    item.state = Item.ItemState.SELECTED;
                }
                items.Add(item);
            }
            // Songs are stored only in the currency category, which is the single category that
            // Songs.GetCategories returns.
            structure.songs.currency = items.ToArray();
            ResetData();
            // Counts NORMAL and SELECTED songs; the example above reports 1.
            TrackCounter.UpdateCounter(Telretor.Platform.CountType.ALLSONGS, GetItemsCount(Item.ItemType.SONG, true));
        }
        public void ResetData()
        {
            // Walks every item in every category of every group; with a null structure the loop
            // throws.
            Item[][][] types = GetTypes();
            foreach (Item[][] t in types)
            {
                foreach (Item[] c in t)
                {
                    foreach (Item i in c)
                    {
                        i.Reset();
                    }
                }
            }
        }
        public virtual Item[][][] GetTypes()
        {
            if(this.structure != null)
                return structure.GetTypes();
            return null;
        }

        /// <summary>
        /// Returns the first item matching both type and index across all groups, or null when none
        /// matches.
        /// </summary>
        public virtual Item GetItemByIndex(Item.ItemType t, int i)
        {
            foreach (Item[][] t2 in GetTypes())
            {
                foreach (Item[] c in t2)
                {
                    foreach (Item item in c)
                    {
                        if (item.type == t && item.index == i)
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Counts only LOCKED items with action NONE of type t (any type when t is NONE), in
        /// category CURRENCY or MISSION. If currency is true, an item counts only when the player's
        /// currency reaches its price.
        /// </summary>
        public virtual int GetCurrencyItemsCount(Item.ItemType t, bool currency = false)
        {
            int num = 0;
            foreach (Item[][] t2 in this.GetTypes())
            {
                foreach (Item[] c in t2)
                {
                    foreach (Item i in c)
                    {
                        if (t == Item.ItemType.NONE || i.type == t)
                        {
                            switch (i.action)
                            {
                            case Item.ItemAction.NONE:
                                switch (i.state)
                                {
                                case Item.ItemState.LOCKED:
                                    switch (i.category)
                                    {
                                    case Item.ItemCategory.CURRENCY:
                                        if (currency)
                                        {
                                            if (controller.GetCurrency() >= i.price)
                                            {
                                                num++;
                                            }
                                        }
                                        else
                                        {
                                            num++;
                                        }
                                        break;

                                    case Item.ItemCategory.MISSION:
                                        // A mission item is reachable once its mission number is
                                        // at most the current mission index minus 1; for example,
                                        // missions 3 counts from index 4 onward.
                                        if (i.missions <= controller.hy.mission.GetCurrentMissionIndex()-1)
                                        {
                                            if (currency)
                                            {
                                                if (controller.GetCurrency() >= i.price)
                                                {
                                                    num++;
                                                }
                                            }
                                            else
                                            {
                                                num++;
                                            }
                                        }
                                        break;
                                    }
                                    break;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return num;
        }
        /// <summary>
        /// Counts every item in every group, whatever its type or state.
        /// </summary>
        public virtual int GetItemsCount()
        {
            int num = 0;
            foreach (Item[][] t in this.GetTypes())
            {
                foreach (Item[] c in t)
                {
                    foreach (Item i in c)
                    {
                        num++;
                    }
                }
            }
            return num;
        }
        public virtual int GetItemsCount(Item.ItemType t)
        {
            int num = 0;
            foreach (Item[][] t2 in this.GetTypes())
            {
                foreach (Item[] c in t2)
                {
                    foreach (Item i in c)
                    {
                        if (i.type == t)
                        {
                            num++;
                        }
                    }
                }
            }
            return num;
        }
        /// <summary>
        /// Unlike the overloads above, this one skips null category arrays.
        /// </summary>
        public virtual int GetItemsCount(Item.ItemType t, Item.ItemCategory c)
        {
            int num = 0;
            foreach (Item[][] t2 in this.GetTypes())
            {
                foreach (Item[] c2 in t2)
                {
                    if (c2 != null)
                    {
                        foreach (Item i in c2)
                        {
                            if (i.type == t && i.category == c)
                            {
                                num++;
                            }
                        }
                    }
                }
            }
            return num;
        }
        /// <summary>
        /// With state true it counts unlocked items (NORMAL or SELECTED); with state false it
        /// counts LOCKED ones.
        /// </summary>
        public virtual int GetItemsCount(Item.ItemType t, bool state)
        {
            int num = 0;
            if (structure == null) return 0;
            foreach (Item[][] t2 in this.GetTypes())
            {
                foreach (Item[] c in t2)
                {
                    if (c != null)
                    {
                        foreach (Item i in c)
                        {
                            if (i.type == t)
                            {
                                if (state)
                                {
                                    switch (i.state)
                                    {
                                    case Item.ItemState.NORMAL:
                                    case Item.ItemState.SELECTED:
                                        num++;
                                        break;
                                    }
                                }
                                else
                                {
                                    switch (i.state)
                                    {
                                    case Item.ItemState.LOCKED:
                                        num++;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return num;
        }
        /// <summary>
        /// Same as the overload above, but an item must also be in category c.
        /// </summary>
        public virtual int GetItemsCount(Item.ItemType t, Item.ItemCategory c, bool state)
        {
            int num = 0;
            if (structure == null) return 0;
            foreach (Item[][] t2 in this.GetTypes())
            {
                foreach (Item[] c2 in t2)
                {
                    if (c2 != null)
                    {
                        foreach (Item i in c2)
                        {
                            if (i.type == t)
                            {
                                if (state)
                                {
                                    if (i.category == c)
                                    {
                                        switch (i.state)
                                        {
                                        case Item.ItemState.NORMAL:
                                        case Item.ItemState.SELECTED:
                                            num++;
                                            break;
                                        }
                                    }
                                }
                                else if (i.category == c)
                                {
                                    switch (i.state)
                                    {
                                    case Item.ItemState.LOCKED:
                                        num++;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return num;
        }
        /// <summary>
        /// Returns the index of the first SELECTED item of the type, and 0 when none is selected.
        /// </summary>
        public virtual int GetCurrentIndex(Item.ItemType t)
        {
            foreach (Item[][] t2 in this.GetTypes())
            {
                foreach (Item[] c in t2)
                {
                    if (c != null)
                    {
                        foreach (Item i in c)
                        {
                            if (i.type == t)
                            {
                                switch (i.state)
                                {
                                case Item.ItemState.SELECTED:
                                    return i.index;
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Items with action RANDOM are left out. Unlocked items go to list; LOCKED items with
        /// action NONE in category CURRENCY or FLAG go to list2, and all other locked items are
        /// ignored. state picks which pool is drawn from.
        /// </summary>
        public virtual int GetRandomIndex(Item.ItemType type, bool state = false)
        {
            List<int> list = new List<int>();
            List<int> list2 = new List<int>();
            foreach (Item[][] t in this.GetTypes())
            {
                foreach (Item[] c in t)
                {
                    foreach (Item i in c)
                    {
                        if (i.type == type)
                        {
                            if (i.action != Item.ItemAction.RANDOM)
                            {
                                switch (i.state)
                                {
                                case Item.ItemState.NORMAL:
                                case Item.ItemState.SELECTED:
                                    list.Add(i.index);
                                    break;
                                default:
                                    switch (i.state)
                                    {
                                    case Item.ItemState.LOCKED:
                                        switch (i.action)
                                        {
                                        case Item.ItemAction.NONE:
                                            switch (i.category)
                                            {
                                            case Item.ItemCategory.CURRENCY:
                                            case Item.ItemCategory.FLAG:
                                                list2.Add(i.index);
                                                break;
                                            }
                                            break;
                                        }
                                        break;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            if (state)
            {
                // A single entry is returned directly. Otherwise any position may be drawn. An
                // empty list throws.
                if (list.Count == 1)
                {
                    return list[0];
                }
                return list[global::Math.Random(0, list.Count - 1)];
            }
            // The locked pool is used when state is false, and a single entry is returned
            // directly.
            if (list2.Count == 1)
            {
                return list2[0];
            }
            return list2[global::Math.Random(0, list2.Count - 1)];
        }
        /// <summary>
        /// Matches by category across all item types, so indexes from different groups can mix in
        /// one pool.
        /// </summary>
        public virtual int GetRandomIndex(Item.ItemCategory category, bool state)
        {
            List<int> list = new List<int>();
            List<int> list2 = new List<int>();
            // Index 0 is seeded into the unlocked pool, so it is always a candidate, even when no
            // item matches.
            list.Add(0);
            foreach (Item[][] t in this.GetTypes())
            {
                foreach (Item[] c in t)
                {
                    foreach (Item i in c)
                    {
                        if (i.category == category)
                        {
                            switch (i.state)
                            {
                            // Only NORMAL items are added here; a SELECTED item in the category is
                            // not a candidate apart from the seeded 0.
                            case Item.ItemState.NORMAL:
                                list.Add(i.index);
                                break;

                            case Item.ItemState.LOCKED:
                                list2.Add(i.index);
                                break;
                            }
                        }
                    }
                }
            }
            // state true draws from the unlocked pool, false from the locked pool.
            if (state)
            {
                return list[global::Math.Random(0, list.Count - 1)];
            }
            return list2[global::Math.Random(0, list2.Count - 1)];
        }

        [Serializable]
        public class Structure
        {
            public Balls balls;
            public Plates plates;
            public Songs songs;

            public Structure()
            {
            }
			
            /// <summary>
            /// The order is balls, plates, songs; callers go through it as groups of category
            /// arrays. All three groups must be non-null, which LoadData ensures.
            /// </summary>
            public virtual Item[][][] GetTypes()
            {
                return new Item[][][]
                {   balls.GetCategories(),
                    plates.GetCategories(),
                    songs.GetCategories()
                };
            }

            [Serializable]
            public class Balls
            {
                public Item[] social = new Item[0];
                public Item[] currency = new Item[0];
                public Item[] flag = new Item[0];
                public Item[] video = new Item[0];
                public Item[] mission = new Item[0];
                public Balls()
                {
                }
                public virtual Item[][] GetCategories()
                {
                    // Five categories for balls, in this fixed order.
                    return new Item[][]{social,currency,flag,video,mission};
                }
            }
            [Serializable]
            public class Songs{
			    public Item[] currency = new Item[0];
                public Songs(){
                }
                public virtual Item[][] GetCategories()
                {
                    // Songs have only the currency category, which LoadData fills.
                    return new Item[][]{currency};
                }
            }

            [Serializable]
            public class Plates
            {
                public Item[] social = new Item[0];
                public Item[] currency = new Item[0];
                public Plates()
                {
                }
                public virtual Item[][] GetCategories()
                {
                    // Plates have two categories: social and currency.
                    return new Item[][]{social,currency};
                }
            }
        }
    }
}
