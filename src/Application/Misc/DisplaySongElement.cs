/*
 * Fills one song list row from an Item. Each method first resets the row by calling Create on the
 * entity itself, destroying aax and aaw and creating aav, then writes the title of
 * controller.hy.songs.levels[item.index] into aav. Each then compares the item's state with one
 * value: any other state re-creates aax, while a matching state re-creates aaw and shows
 * item.games only if the category also matches. The methods differ in the state and category they
 * test and in the bool arguments they pass to Create and Destroy.
 */
using UnityEngine;
using DG.Tweening;
 
using Telretor.Entities;
 
using Telretor.Application.Entities;
 
namespace Telretor.Application.Misc {
	public class DisplaySongElement : Telretor.Application.Entities.Entity {
		public global::Telretor.Entities.Text aav;
		public global::Telretor.Entities.Text aaw;
		public global::Node aax;
		/// <summary>
		/// Re-creates aax for any state but STOPPED; only a STOPPED item in the MISSION category
		/// gets the games counter in aaw.
		/// </summary>
		public void abe(Item item) {
			Create(false);
			aax.Destroy(true);
			aaw.Destroy(true);
			aav.Create(false);
			LevelData level = controller.hy.songs.levels[item.index];
			Telretor.Entities.Text label;
			string[] titles;
				label = aav;
			{
				titles = new string[1];
				titles[0] = level.title;
			}
			label.SetData(titles);
			if (item.state != Item.ItemState.STOPPED) {
				aax.Create(true);
			} else if (item.category == Item.ItemCategory.MISSION) {
				aaw.Create(false);
				Telretor.Entities.Text counter;
				int[] games;
					counter = aaw;
				{
					games = new int[1];
					games[0] = item.games;
				}
				counter.SetData(games);
			};
		}
		/// <summary>
		/// Tests FRESH as the state and SOCIAL as the counter category.
		/// </summary>
		public void abf(Item item) {
			Create(false);
			aax.Destroy(false);
			aaw.Destroy(true);
			aav.Create(false);
			LevelData level = controller.hy.songs.levels[item.index];
			Telretor.Entities.Text label;
			string[] titles;
				label = aav;
			{
				titles = new string[1];
				titles[0] = level.title;
			}
			label.SetData(titles);
			if (item.state != Item.ItemState.FRESH) {
				aax.Create(false);
			} else if (item.category == Item.ItemCategory.SOCIAL) {
				aaw.Create(false);
				Telretor.Entities.Text counter;
				int[] games;
					counter = aaw;
				{
					games = new int[1];
					games[0] = item.games;
				}
				counter.SetData(games);
			};
		}
		/// <summary>
		/// The Create(true) on the next line binds to the Create(bool) overload, not to this
		/// method, because true is not an Item. Example: a LOCKED item in the GAME category with
		/// games 4 ends with aav and aaw created and aaw holding {4}. A LOCKED item in another
		/// category ends with only aav. Any other state brings back aax and leaves aaw destroyed,
		/// whatever the category.
		/// </summary>
		public void Create(Item item) {
			Create(true);
			aax.Destroy(true);
			aaw.Destroy(true);
			aav.Create(true);
			// item must be non-null and item.index a valid position in levels, because both are
			// used without checks.
			LevelData level = controller.hy.songs.levels[item.index];
			aav.SetData(new string[] {((string)(level.title))});
			if (item.state != Item.ItemState.LOCKED) {
				aax.Create(true);
			} else if (item.category == Item.ItemCategory.GAME) {
				aaw.Create(true);
				aaw.SetData(new int[] {((int)(item.games))});
			};
		}
		/// <summary>
		/// Tests FLAG_FINISHED; the counter appears only for a FLAG_FINISHED item in the FLAG
		/// category.
		/// </summary>
		public void abg(Item item) {
			Create(true);
			aax.Destroy(false);
			aaw.Destroy(true);
			aav.Create(false);
			LevelData level = controller.hy.songs.levels[item.index];
			aav.SetData(new string[] {((string)(level.title))});
			if (item.state != Item.ItemState.FLAG_FINISHED) {
				aax.Create(true);
			} else if (item.category == Item.ItemCategory.FLAG) {
				aaw.Create(false);
				Telretor.Entities.Text counter;
				int[] games;
					counter = aaw;
				{
					games = new int[1];
					games[0] = item.games;
				}
				counter.SetData(games);
			};
		}
		/// <summary>
		/// Tests FLAG_FINISHED like abg, but pairs it with the VIDEO category for the counter.
		/// </summary>
		public void abb(Item item) {
			Create(true);
			aax.Destroy(false);
			aaw.Destroy(true);
			aav.Create(false);
			LevelData level = controller.hy.songs.levels[item.index];
			Telretor.Entities.Text label;
			string[] titles;
				label = aav;
			{
				titles = new string[1];
				titles[0] = level.title;
			}
			label.SetData(titles);
			if (item.state != Item.ItemState.FLAG_FINISHED) {
				aax.Create(false);
			} else if (item.category == Item.ItemCategory.VIDEO) {
				aaw.Create(true);
				Telretor.Entities.Text counter;
				int[] games;
					counter = aaw;
				{
					games = new int[1];
					games[0] = item.games;
				}
				counter.SetData(games);
			};
		}
		/// <summary>
		/// Same state test as Create(Item), but the counter category is MISSION.
		/// </summary>
		public void abc(Item item) {
			Create(true);
			aax.Destroy(false);
			aaw.Destroy(true);
			aav.Create(false);
			LevelData level = controller.hy.songs.levels[item.index];
			Telretor.Entities.Text label;
			string[] titles;
				label = aav;
			{
				titles = new string[1];
				titles[0] = level.title;
			}
			label.SetData(titles);
			if (item.state != Item.ItemState.LOCKED) {
				aax.Create(true);
			} else if (item.category == Item.ItemCategory.MISSION) {
				aaw.Create(true);
				aaw.SetData(new int[] {((int)(item.games))});
			};
		}
		/// <summary>
		/// Same state and category pair as abf, FRESH and SOCIAL, with different bool arguments.
		/// </summary>
		public void aay(Item item) {
			Create(true);
			aax.Destroy(true);
			aaw.Destroy(true);
			aav.Create(false);
			LevelData level = controller.hy.songs.levels[item.index];
			aav.SetData(new string[] {((string)(level.title))});
			if (item.state != Item.ItemState.FRESH) {
				aax.Create(true);
			} else if (item.category == Item.ItemCategory.SOCIAL) {
				aaw.Create(false);
				Telretor.Entities.Text counter;
				int[] games;
					counter = aaw;
				{
					games = new int[1];
					games[0] = item.games;
				}
				counter.SetData(games);
			};
		}
		/// <summary>
		/// Tests NONE; only an item in state NONE and category MISSION gets the counter.
		/// </summary>
		public void aaz(Item item) {
			Create(true);
			aax.Destroy(true);
			aaw.Destroy(false);
			aav.Create(true);
			LevelData level = controller.hy.songs.levels[item.index];
			Telretor.Entities.Text label;
			string[] titles;
				label = aav;
			{
				titles = new string[1];
				titles[0] = level.title;
			}
			label.SetData(titles);
			if (item.state != Item.ItemState.NONE) {
				aax.Create(false);
			} else if (item.category == Item.ItemCategory.MISSION) {
				aaw.Create(false);
				Telretor.Entities.Text counter;
				int[] games;
					counter = aaw;
				{
					games = new int[1];
					games[0] = item.games;
				}
				counter.SetData(games);
			};
		}
		public DisplaySongElement() : base() {
		}
		/// <summary>
		/// Tests FLAG_FINISHED and shows the counter only for items in the NONE category.
		/// </summary>
		public void abd(Item item) {
			Create(true);
			aax.Destroy(true);
			aaw.Destroy(true);
			aav.Create(true);
			LevelData level = controller.hy.songs.levels[item.index];
			aav.SetData(new string[] {((string)(level.title))});
			if (item.state != Item.ItemState.FLAG_FINISHED) {
				aax.Create(true);
			} else if (item.category == Item.ItemCategory.NONE) {
				aaw.Create(false);
				Telretor.Entities.Text counter;
				int[] games;
					counter = aaw;
				{
					games = new int[1];
					games[0] = item.games;
				}
				counter.SetData(games);
			};
		}
		/// <summary>
		/// Tests FRESH and pairs it with the GAME category; the row's own Create gets false here.
		/// </summary>
		public void aba(Item item) {
			Create(false);
			aax.Destroy(false);
			aaw.Destroy(true);
			aav.Create(true);
			LevelData level = controller.hy.songs.levels[item.index];
			aav.SetData(new string[] {((string)(level.title))});
			if (item.state != Item.ItemState.FRESH) {
				aax.Create(true);
			} else if (item.category == Item.ItemCategory.GAME) {
				aaw.Create(true);
				Telretor.Entities.Text counter;
				int[] games;
					counter = aaw;
				{
					games = new int[1];
					games[0] = item.games;
				}
				counter.SetData(games);
			};
		}
	}
}
