/*
 * Drives the store through the Play harness: Start writes currency into a fresh data file and
 * opens the store, Tile builds a row's song tile path, and Song reads the store item at an index
 * so its state can be checked. Tests pair index n with Tile(n). Clicking a tile that is not
 * selected tries to unlock or select it, while clicking the selected tile loads it and starts a
 * round. Start leaves PlayerPrefs.FilePath on the test's data, which the later PlayerPrefs reads
 * and the second Play rely on.
 */
using Telretor.Application.Misc;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The store: opening and tabs, unlocking songs by their rules, choosing a song and playing it.</summary>
	public class StoreTests
	{
		const string Store = "Controller/screens/game/buttons/store";
		const string Close = "Controller/popups/unlock/index/buttons/close";

		/// <summary>The song tile of the list row (tab 2 puts one song on each row).</summary>
		static string Tile(int row)
		{
			return "Controller/screens/store/tabs2/section/listview/ContainerTrans/reference.store.row#" + row + "/aco0";
		}

		/// <summary>Starts the game on stored data that holds the given currency.</summary>
		static Play Start(int currency, string data = null)
		{
			// The chained assignment sets the global file and the local data at once; a zero
			// currency writes nothing, so Start(0) runs on whatever the file holds.
			PlayerPrefs.FilePath = data = data ?? Play.NewData();
			if (currency > 0) PlayerPrefs.SetInt("values.currency", currency);
			Play p = new Play(1, data);
			p.Run("wait 2", "click " + Store, "wait 2");
			return p;
		}

		static Item Song(Play p, int index)
		{
			return p.controller.hy.store.GetItemByIndex(Item.ItemType.SONG, index);
		}

		[Fact]
		public void StoreOpensSwitchesTabsAndClosesToANewRound()
		{
			Play p = new Play();
			p.Run("wait 2");
			// Records the counter read through ib.ku.lk: opening the store must leave it unchanged
			// and print no action_phase, while closing it raises it by one.
			int games = p.controller.ib.ku.lk;
			string printed = p.Printed("click " + Store, "wait 2");
			Assert.DoesNotContain("action_phase", printed);
			Assert.Equal(games, p.controller.ib.ku.lk);
			string songs = p.Show();
			Assert.Contains("screen store", songs);
			// The store opens on the tab 2 song list; row 4 shows its name and a video count of 1.
			Assert.Contains("reference.store.row#4/aco0/elements/song/text: Night Bus", songs);
			Assert.Contains("reference.store.row#4/aco0/states/video/text: 1", songs);

			p.Run("click Controller/screens/store/tabs0/button", "wait 1");
			string balls = p.Show();
			Assert.Contains("separator#0/texts/name: CURRENCY BALLS", balls);
			Assert.DoesNotContain("Night Bus", balls);

			p.Run("click Controller/screens/store/buttons/close", "wait 2");
			string game = p.Show();
			Assert.DoesNotContain("screen store", game);
			Assert.Contains("screen game", game);
			Assert.Equal(games + 1, p.controller.ib.ku.lk);
		}

		[Fact]
		public void CurrencyUnlocksASongAndBothOutliveTheProgram()
		{
			// With 10 currency the click on tile 5 opens the unlock popup and leaves 0, so the
			// song costs all 10; closing the popup selects it and deselects song 0.
			Play p = Start(10);
			p.Run("click " + Tile(5), "wait 1");
			Assert.Contains("popup index", p.Show());
			Assert.Contains("node.bbw/title: Blank Tape", p.Show());
			Assert.Equal(0, p.controller.GetCurrency());
			p.Run("click " + Close, "wait 1");
			Assert.Equal(Item.ItemState.SELECTED, Song(p, 5).state);
			Assert.Equal(Item.ItemState.NORMAL, Song(p, 0).state);

			// A second Play on the same file shows that the selection and the spent currency were
			// stored.
			Play again = new Play(1, PlayerPrefs.FilePath);
			again.Run("wait 1");
			Assert.Equal(Item.ItemState.SELECTED, Song(again, 5).state);
			Assert.Equal(0, again.controller.GetCurrency());
		}

		[Fact]
		public void EachWatchedVideoCountsDownAndTheLastUnlocksWithoutCurrency()
		{
			// The first click on tile 6 counts one watched video, stored under the song's video
			// key, and the song stays locked; the second click unlocks it with the currency still
			// 10.
			Play p = Start(10);
			p.Run("click " + Tile(6), "wait 1");
			Assert.Contains("reference.store.row#6/aco0/states/video/text: 1", p.Show());
			Assert.Equal(Item.ItemState.LOCKED, Song(p, 6).state);
			Assert.Equal(1, PlayerPrefs.GetInt("store.element.3.6.video"));

			p.Run("click " + Tile(6), "wait 1");
			Assert.Contains("node.bbw/title: Soft Rain", p.Show());
			p.Run("click " + Close, "wait 1");
			Assert.Equal(Item.ItemState.SELECTED, Song(p, 6).state);
			Assert.Equal(10, p.controller.GetCurrency());

			// A song past the packaged ones is downloaded, and the new round plays it at its bpm.
			p.Run("click " + Tile(6), "wait 3");
			Assert.Contains("displaySong/text: Soft Rain", p.Show());
			// Seconds per beat for 105 bpm: 60 / 105 ≈ 0.571, checked to three places.
			Assert.Equal(60f / 105f, p.controller.ic.tu.plate.ue, 3);
			Assert.True(p.controller.hy.songs.audioSource.isPlaying);
		}

		[Fact]
		public void ASelectedSongIsLoadedAndTheNewRoundPlaysItAtItsBpm()
		{
			Play p = Start(0);
			p.Run("click " + Tile(1), "wait 1");
			Assert.Equal(Item.ItemState.SELECTED, Song(p, 1).state);
			Assert.Equal(Item.ItemState.NORMAL, Song(p, 0).state);
			// The deselected song's state is stored too, as the int value of NORMAL.
			Assert.Equal((int)Item.ItemState.NORMAL, PlayerPrefs.GetInt("store.element.3.0.state"));

			p.Run("click " + Tile(1), "wait 3");
			string shown = p.Show();
			Assert.DoesNotContain("screen store", shown);
			Assert.Contains("displaySong/text: Still Water", shown);
			Assert.Equal(60f / 100f, p.controller.ic.tu.plate.ue, 3);
			Assert.True(p.controller.hy.songs.audioSource.isPlaying);
		}

		[Fact]
		public void TooLittleCurrencyShakesTheTileAndGamesPlayedUnlockItFree()
		{
			// Two currency is too little for tile 3, so the click only shakes it; its game counter
			// reads 2.
			Play p = Start(2);
			Assert.Contains("reference.store.row#3/aco0/states/game/text: 2", p.Show());
			Transform tile = p.commands.Find(Tile(3)).transform;
			float x = tile.localPosition.x;
			p.Run("click " + Tile(3), "wait 0.05");
			Assert.NotEqual(x, tile.localPosition.x);
			p.Run("wait 1");
			Assert.Equal(x, tile.localPosition.x, 3);
			Assert.DoesNotContain("popup index", p.Show());
			Assert.Equal(Item.ItemState.LOCKED, Song(p, 3).state);

			// Each close and reopen of the store counts a game: the counter goes from 2 to 1, and
			// on the next reopen the song unlocks for free with the 2 currency untouched.
			p.Run("click Controller/screens/store/buttons/close", "wait 2", "click " + Store, "wait 2");
			Assert.Contains("reference.store.row#3/aco0/states/game/text: 1", p.Show());
			p.Run("click Controller/screens/store/buttons/close", "wait 2", "click " + Store, "wait 2");
			Assert.Contains("node.bbw/title: Paper Moon", p.Show());
			Assert.Equal(Item.ItemState.SELECTED, Song(p, 3).state);
			Assert.Equal(2, p.controller.GetCurrency());
		}

		[Fact]
		public void MissionsStillOwedBlockTheUnlockEvenWithCurrency()
		{
			// The item is turned into a mission song needing one more mission than are complete;
			// switching tabs away and back rebuilds the list so the tile shows 1 owed.
			Play p = Start(20);
			Item item = Song(p, 5);
			item.category = Item.ItemCategory.MISSION;
			item.missions = p.controller.hy.mission.GetCompleteMissions() + 1;
			p.Run("click Controller/screens/store/tabs0/button", "click Controller/screens/store/tabs2/button");
			Assert.Contains("reference.store.row#5/aco0/states/mission/text: 1", p.Show());

			// Even with 20 currency the click opens no popup, the song stays locked and nothing is
			// spent.
			p.Run("click " + Tile(5), "wait 1");
			Assert.DoesNotContain("popup index", p.Show());
			Assert.Equal(Item.ItemState.LOCKED, item.state);
			Assert.Equal(20, p.controller.GetCurrency());
		}
	}
}
