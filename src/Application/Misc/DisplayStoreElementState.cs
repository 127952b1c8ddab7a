/*
 * Fills one store-item label, acn, with a single number chosen by the item's category, and passes
 * the lifecycle overrides straight through to the base entity. Each of the three setup methods
 * first calls base.Create with a flag, then switches on item.category and passes a one-element
 * array to acn.SetData. A category with no case leaves acn unchanged. The number is the price, the
 * video count, the missions still needed, or the gap between the item's games value and
 * controller.ib.ku.lk.
 */
namespace Telretor.Application.Misc {
	using TMPro;
	using UnityEngine;
	using UnityEngine.UI;
	using ql;
	using Telretor.Entities;
	using Telretor.Audio;
	using Telretor.Others;
	using Telretor.Utils;
	
	public class DisplayStoreElementState : Telretor.Application.Entities.Entity {
		
		/// <summary>
		/// Every setup path writes to this label, so it must be assigned before any of them runs.
		/// </summary>
		[UnityEngine.HeaderAttribute("DisplayStoreElementState references")]
		public Telretor.Entities.Text acn;
		protected override void __nb77d78971d74bb0ffc1c0bfb() {
			base.__n7d6209bf69cac27641d58d59();
		}
		protected override void __n159848cceb4bcd1de5dfa3e3() {
			base.OnDestroy();
		}
		/// <summary>
		/// Has the same shape as Create(Item) but calls base.Create(false) and matches cast
		/// category values. For category 11 it compares against __n1315a07f9d320d7ddcfb0c84(),
		/// while the subtraction uses GetCompleteMissions().
		/// </summary>
		public virtual void __n8b432ba00417b9f83e42d6aa(Item item) {
			base.Create(false);
			switch (item.category) {
				case (Item.ItemCategory)8: {
					this.acn.SetData(new int[] {
							item.price});
					break;
				}
				case (Item.ItemCategory)10: {
					this.acn.SetData(new int[] {
							item.video});
					break;
				}
				case (Item.ItemCategory)11: {
					if ((item.missions > controller.hy.mission.__n1315a07f9d320d7ddcfb0c84())) {
						this.acn.SetData(new int[] {
								(item.missions - controller.hy.mission.GetCompleteMissions())});
					}
					else {
						this.acn.SetData(new int[] {
								item.price});
					}
					break;
				}
				case (Item.ItemCategory)12: {
					if ((item.games > controller.ib.ku.lk)) {
						this.acn.SetData(new int[] {
								(item.games - controller.ib.ku.lk)});
					}
					else {
						this.acn.SetData(new int[] {
								(controller.ib.ku.lk - item.games)});
					}
					break;
				}
			}
		}
		protected override void __n5b74531c61b74e45418d6061() {
			base.OnDestroy();
		}
		protected override void __nfe6decb4eba901d7210acba2() {
			base.__n7d6209bf69cac27641d58d59();
		}
		protected override void __n1374d923600eb698a6365140() {
			base.OnDestroy();
		}
		protected override void __nd79d9b6b8cd2ec4518bb01ba() {
			base.OnDestroy();
		}
		protected override void __nb847da1bdeac97b7d1d12961() {
			base.OnDestroy();
		}
		protected override void __n075634dbe166721125cf8072() {
			base.OnDestroy();
		}
		protected override void __nb647ec8bd7d8ddba83d083e9() {
			base.OnDestroy();
		}
		protected override void __n2c7fd240409f1890b7935c83() {
			base.__n7d6209bf69cac27641d58d59();
		}
		/// <summary>
		/// Calls base.Create(true), maps VIDEO to price and GAME to video, and applies the missions
		/// and games logic of Create(Item) to cast values 7 and 8.
		/// </summary>
		public virtual void __nb993e95f688d7e49c1cf51ad(Item item) {
			base.Create(true);
			switch (item.category) {
				case Item.ItemCategory.VIDEO: {
					this.acn.SetData(new int[] {
							item.price});
					break;
				}
				case Item.ItemCategory.GAME: {
					this.acn.SetData(new int[] {
							item.video});
					break;
				}
				case (Item.ItemCategory)7: {
					if ((item.missions > controller.hy.mission.__n88a0f293a411be7acc28bae2())) {
						this.acn.SetData(new int[] {
								(item.missions - controller.hy.mission.GetCompleteMissions())});
					}
					else {
						this.acn.SetData(new int[] {
								item.price});
					}
					break;
				}
				case (Item.ItemCategory)8: {
					if ((item.games > controller.ib.ku.lk)) {
						this.acn.SetData(new int[] {
								(item.games - controller.ib.ku.lk)});
					}
					else {
						this.acn.SetData(new int[] {
								(controller.ib.ku.lk - item.games)});
					}
					break;
				}
			}
		}
		/// <summary>
		/// This is the setup path with named categories. base.Create(true) runs before acn is
		/// written, and any category outside these four cases writes nothing.
		/// </summary>
		public virtual void Create(Item item) {
			base.Create(true);
			switch (item.category) {
				case Item.ItemCategory.CURRENCY: {
					this.acn.SetData(new int[] {
							item.price});
					break;
				}
				case Item.ItemCategory.VIDEO: {
					this.acn.SetData(new int[] {
							item.video});
					break;
				}
				case Item.ItemCategory.MISSION: {
					// Shows how many missions are still missing. With item.missions 5 and 3
					// completed it shows 2. At 5 or more completed it falls back to item.price.
					if ((item.missions > controller.hy.mission.GetCompleteMissions())) {
						this.acn.SetData(new int[] {
								(item.missions - controller.hy.mission.GetCompleteMissions())});
					}
					else {
						this.acn.SetData(new int[] {
								item.price});
					}
					break;
				}
				case Item.ItemCategory.GAME: {
					// The result is never negative. With games 10 and lk 4 it shows 6. With lk 12
					// it shows 2, the same distance measured the other way. Equal values show 0.
					if ((item.games > controller.ib.ku.lk)) {
						this.acn.SetData(new int[] {
								(item.games - controller.ib.ku.lk)});
					}
					else {
						this.acn.SetData(new int[] {
								(controller.ib.ku.lk - item.games)});
					}
					break;
				}
			}
		}
		/// <summary>
		/// Like the other lifecycle overrides in this class, it adds nothing to the base behaviour.
		/// </summary>
		protected override void OnDestroy() {
			base.OnDestroy();
		}
		protected override void __n248d9907a41d4c9b6a1b82d6() {
			base.__n7d6209bf69cac27641d58d59();
		}
		protected override void __nee564c367977ada2ac04c4c5() {
			base.OnDestroy();
		}
		protected override void __n7d6209bf69cac27641d58d59() {
			base.__n7d6209bf69cac27641d58d59();
		}
		public DisplayStoreElementState() {
		}
		protected override void __ncb62554ac27932573202e9b7() {
			base.OnDestroy();
		}
		protected override void __ne03cdafc0f4f7d3f09a898db() {
			base.__n7d6209bf69cac27641d58d59();
		}
		protected override void __n48a416c2572755bcab70aad3() {
			base.__n7d6209bf69cac27641d58d59();
		}
		protected override void __n0c63b772ef259514157e060b() {
			base.__n7d6209bf69cac27641d58d59();
		}
	}
}
