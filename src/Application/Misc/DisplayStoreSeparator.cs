/*
 * Draws a store section header: a name label chosen by item category, and a count label fed with
 * numbers from controller.hy.store.GetItemsCount for the stored type and category. The type and
 * category live in acz and acy. Each setter stores one of them and immediately redraws through one
 * of the text-filling methods, using whatever value the other field holds at that moment. The
 * layout overrides call the base layout first and then set the header's X from the design
 * resolution width; the main override centres it.
 */
namespace Telretor.Application.Misc {
	using System;
	using TMPro;
	using UnityEngine;
	using UnityEngine.UI;
	using ql;
	using Telretor.Entities;
	using Telretor.Audio;
	using Telretor.Others;
	using Telretor.Utils;
	
	public class DisplayStoreSeparator : Telretor.Application.Entities.Entity {
		
		/// <summary>
		/// Every text-filling method writes both name and count.
		/// </summary>
		[UnityEngine.HeaderAttribute("DisplayStoreSeparator references")]
		public DisplayStoreSeparator.Texts acx;
		/// <summary>
		/// These feed both the label and the store queries. Until a setter runs they hold the
		/// enum's zero value. So calling SetCategory before SetType first draws counts for type
		/// zero, then redraws once the type arrives.
		/// </summary>
		protected Item.ItemCategory acy;
		protected Item.ItemType acz;
		/// <summary>
		/// Picks the label from the category's integer value, 0 to 4. It sends five numbers to
		/// count: GetItemsCount with false, then the two-argument call, then three zeros.
		/// </summary>
		public virtual void __n7d8239940766a316e41d489d() {
			Item.ItemCategory category = acy;
			switch (((int)category - 0)) {
				case 0: {
					this.acx.name.SetText("getAPKExpansionZipFile");
					break;
				}
				case 1: {
					this.acx.name.SetText("Play In Background: False");
					break;
				}
				case 3: {
					this.acx.name.SetText("ANA Music: Music ID not found.");
					break;
				}
				case 2: {
					this.acx.name.SetText("unload");
					break;
				}
				case 4: {
					this.acx.name.SetText("UpdateListView  Horizontal while loop ");
					break;
				}
			}
			this.acx.count.SetData(new int[] {
					controller.hy.store.GetItemsCount(acz, acy, false),
					controller.hy.store.GetItemsCount(acz, acy),
					0,
					0,
					0});
		}
		public virtual void __na4522d3f16f53979cca2d570(Item.ItemType type) {
			acz = type;
			this.__nadfb1c35bc376689979c14e9();
		}
		public virtual void __n0208c92a0ad05936f58fdf3d(Item.ItemCategory category) {
			acy = category;
			this.__n7d8239940766a316e41d489d();
		}
		public virtual void __n235995f574e7b78ca305f856(Item.ItemType type) {
			acz = type;
			this.__nd7bb56d373ba0ae3b625bbe7();
		}
		/// <summary>
		/// Stores the type and redraws through OnUpdateData. SetCategory is the matching entry
		/// point for the category.
		/// </summary>
		public virtual void SetType(Item.ItemType type) {
			acz = type;
			this.OnUpdateData();
		}
		protected override void __n248d9907a41d4c9b6a1b82d6() {
			base.__n7d6209bf69cac27641d58d59();
			float width = Settings.GetDesignResolutionWidth();
			Node_Position.SetPositionX(this, (width / 551f));
		}
		public DisplayStoreSeparator() {
		}
		/// <summary>
		/// Runs the base layout first, then centres the header. A width of 1080 puts it at X 540.
		/// </summary>
		protected override void __n7d6209bf69cac27641d58d59() {
			base.__n7d6209bf69cac27641d58d59();
			float width = Settings.GetDesignResolutionWidth();
			Node_Position.SetPositionX(this, (width / 2f));
		}
		protected override void __n5b74531c61b74e45418d6061() {
			base.OnDestroy();
		}
		/// <summary>
		/// Labels the five named categories; any other value leaves the previous name text in
		/// place. count receives two numbers in this order: GetItemsCount(acz, acy, true), then the
		/// two-argument GetItemsCount(acz, acy).
		/// </summary>
		public virtual void OnUpdateData() {
			Item.ItemCategory category = acy;
			switch (category) {
				case Item.ItemCategory.SOCIAL: {
					this.acx.name.SetText("SOCIAL BALLS");
					break;
				}
				case Item.ItemCategory.CURRENCY: {
					this.acx.name.SetText("CURRENCY BALLS");
					break;
				}
				case Item.ItemCategory.VIDEO: {
					this.acx.name.SetText("VIDEO BALLS");
					break;
				}
				case Item.ItemCategory.FLAG: {
					this.acx.name.SetText("FLAG BALLS");
					break;
				}
				case Item.ItemCategory.MISSION: {
					this.acx.name.SetText("CHALLENGE BALLS");
					break;
				}
			}
			this.acx.count.SetData(new int[] {
					controller.hy.store.GetItemsCount(acz, acy, true),
					controller.hy.store.GetItemsCount(acz, acy)});
		}
		/// <summary>
		/// Follows the same pattern as OnUpdateData with its own label strings, and pads the count
		/// data with four zeros after the two store counts.
		/// </summary>
		public virtual void __nadfb1c35bc376689979c14e9() {
			switch (acy) {
				case Item.ItemCategory.SOCIAL: {
					this.acx.name.SetText("prepareAsync");
					break;
				}
				case Item.ItemCategory.CURRENCY: {
					this.acx.name.SetText("getAPKExpansionZipFile");
					break;
				}
				case Item.ItemCategory.VIDEO: {
					this.acx.name.SetText(", ");
					break;
				}
				case Item.ItemCategory.FLAG: {
					this.acx.name.SetText("ANA Music Application Pause Monitor");
					break;
				}
				case Item.ItemCategory.MISSION: {
					this.acx.name.SetText(", ");
					break;
				}
			}
			this.acx.count.SetData(new int[] {
					controller.hy.store.GetItemsCount(acz, acy, true),
					controller.hy.store.GetItemsCount(acz, acy),
					0,
					0,
					0,
					0});
		}
		public virtual void __n1440b51d43428896a6b85688(Item.ItemCategory category) {
			acy = category;
			this.__nd7bb56d373ba0ae3b625bbe7();
		}
		protected override void OnDestroy() {
			base.OnDestroy();
		}
		/// <summary>
		/// Builds the count array step by step. Slot 0 holds the count with false and slot 1 the
		/// two-argument count, so exactly two values are sent.
		/// </summary>
		public virtual void __n1affdf95bab0b3c7e5b3875b() {
			switch (acy) {
				case Item.ItemCategory.SOCIAL: {
					this.acx.name.SetText("start");
					break;
				}
				case Item.ItemCategory.CURRENCY: {
					this.acx.name.SetText("isPlaying");
					break;
				}
				case Item.ItemCategory.VIDEO: {
					this.acx.name.SetText("values.games");
					break;
				}
				case Item.ItemCategory.FLAG: {
					this.acx.name.SetText("ANA Music: getCurrentPosition(");
					break;
				}
				case Item.ItemCategory.MISSION: {
					this.acx.name.SetText("shop_ball");
					break;
				}
			}
			Telretor.Entities.Text countText = this.acx.count;
			int[] counts = new int[2];
			counts[0] = controller.hy.store.GetItemsCount(acz, acy, false);
			counts[1] = controller.hy.store.GetItemsCount(acz, acy);
			countText.SetData(counts);
		}
		public virtual void SetCategory(Item.ItemCategory category) {
			acy = category;
			this.OnUpdateData();
		}
		public virtual void __n6c59cf6367e38e7713217b8a(Item.ItemCategory category) {
			acy = category;
			this.OnUpdateData();
		}
		/// <summary>
		/// Follows the same pattern with five trailing zeros. __n235995f574e7b78ca305f856 and
		/// __n1440b51d43428896a6b85688 redraw through this method.
		/// </summary>
		public virtual void __nd7bb56d373ba0ae3b625bbe7() {
			switch (acy) {
				case Item.ItemCategory.SOCIAL: {
					this.acx.name.SetText("Is Playing: False");
					break;
				}
				case Item.ItemCategory.CURRENCY: {
					this.acx.name.SetText("ANA Music: getDuration(");
					break;
				}
				case Item.ItemCategory.VIDEO: {
					this.acx.name.SetText("values.currency");
					break;
				}
				case Item.ItemCategory.FLAG: {
					this.acx.name.SetText("isPlaying");
					break;
				}
				case Item.ItemCategory.MISSION: {
					this.acx.name.SetText("ANA Music: setPlayInBackground(");
					break;
				}
			}
			this.acx.count.SetData(new int[] {
					controller.hy.store.GetItemsCount(acz, acy, true),
					controller.hy.store.GetItemsCount(acz, acy),
					0,
					0,
					0,
					0,
					0});
		}
		public virtual void __n890fc7bc36035a864c6cf5dc(Item.ItemCategory category) {
			acy = category;
			this.__nc7f6c6710f7438ba817d766d();
		}
		/// <summary>
		/// Runs the base layout first, then sets X = width / 1196, about 0.9 for a width of 1080.
		/// </summary>
		protected override void __n6c87931db978897ea6e2aab0() {
			base.__n7d6209bf69cac27641d58d59();
			float width = Settings.GetDesignResolutionWidth();
			Node_Position.SetPositionX(this, (width / 1196f));
		}
		/// <summary>
		/// Switches on the category's integer value like the five-number variant, but sends the two
		/// store counts plus one zero. __n890fc7bc36035a864c6cf5dc redraws through this method.
		/// </summary>
		public virtual void __nc7f6c6710f7438ba817d766d() {
			Item.ItemCategory category = acy;
			switch (((int)category - 0)) {
				case 0: {
					this.acx.name.SetText(")");
					break;
				}
				case 1: {
					this.acx.name.SetText("Finish");
					break;
				}
				case 3: {
					this.acx.name.SetText("AndroidNativeAudio: unload(");
					break;
				}
				case 2: {
					this.acx.name.SetText("PIBG");
					break;
				}
				case 4: {
					this.acx.name.SetText("tab.index");
					break;
				}
			}
			this.acx.count.SetData(new int[] {
					controller.hy.store.GetItemsCount(acz, acy, true),
					controller.hy.store.GetItemsCount(acz, acy),
					0});
		}
		/// <summary>
		/// Serializable, so Unity can store the two label references inside the acx field of the
		/// component.
		/// </summary>
		[Serializable()]
		public struct Texts {
			public Telretor.Entities.Text name;
			public Telretor.Entities.Text count;
		}
	}
}
