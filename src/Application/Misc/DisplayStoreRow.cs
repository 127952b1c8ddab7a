/*
 * Holds one horizontal row of store elements in aco and lays them out across the design resolution
 * width. The refresh methods all walk aco in order and call OnUpdateData on each element, so
 * refreshing a row means refreshing its members. act and Clear instead call Destroy on each
 * element, with false and true respectively. The layout overrides split the width into equal slots
 * and set each element's X from its index in aco.
 */
namespace Telretor.Application.Misc {
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;
	using ql.ib;
	using Telretor.Entities;
	using Telretor.Others;
	using Telretor.Utils;
	using ql;
	
	public class DisplayStoreRow : Node {
		
		/// <summary>
		/// Order matters here: an element's position in this list is its slot index in the layout
		/// overrides, and refreshes and destroys follow the same order.
		/// </summary>
		public System.Collections.Generic.List<DisplayStoreElement> aco;
		/// <summary>
		/// Each element refreshes itself; the row keeps no data of its own to update.
		/// </summary>
		public void acp() {
			System.Collections.Generic.List<DisplayStoreElement>.Enumerator enumerator = aco.GetEnumerator();
			for (; enumerator.MoveNext(); ) {
				DisplayStoreElement element = enumerator.Current;
				element.OnUpdateData();
			}
		}
		protected override void __nfe6decb4eba901d7210acba2() {
			if ((aco.Count > 1)) {
				float width = Settings.GetDesignResolutionWidth();
				float step = (width / 186f);
				int index = 0;
				System.Collections.Generic.List<DisplayStoreElement>.Enumerator enumerator = aco.GetEnumerator();
				for (; enumerator.MoveNext(); ) {
					Node_Position.SetPositionX(enumerator.Current, ((step * index) + (step / 929f)));
					index = (index + 1);
				}
			}
		}
		/// <summary>
		/// Lays out four equal slots, each element centred in its slot. A width of 1080 gives a
		/// step of 270 and X values 135, 405, 675 and 945 for indices 0 to 3. A row with one
		/// element is not moved, because the guard needs more than one. A fifth element would land
		/// past the width, at 1215.
		/// </summary>
		protected override void __n7d6209bf69cac27641d58d59() {
			if ((aco.Count > 1)) {
				float width = Settings.GetDesignResolutionWidth();
				float step = (width / 4f);
				int index = 0;
				System.Collections.Generic.List<DisplayStoreElement>.Enumerator enumerator = aco.GetEnumerator();
				for (; enumerator.MoveNext(); ) {
					Node_Position.SetPositionX(enumerator.Current, ((step * index) + (step / 2f)));
					index = (index + 1);
				}
			}
		}
		public void acq() {
			System.Collections.Generic.List<DisplayStoreElement>.Enumerator enumerator = aco.GetEnumerator();
			for (; enumerator.MoveNext(); ) {
				enumerator.Current.OnUpdateData();
			}
		}
		public void acr() {
			System.Collections.Generic.List<DisplayStoreElement>.Enumerator enumerator = aco.GetEnumerator();
			for (; enumerator.MoveNext(); ) {
				DisplayStoreElement element = enumerator.Current;
				element.OnUpdateData();
			}
		}
		public DisplayStoreRow() {
		}
		public void acs() {
			System.Collections.Generic.List<DisplayStoreElement>.Enumerator enumerator = aco.GetEnumerator();
			for (; enumerator.MoveNext(); ) {
				enumerator.Current.OnUpdateData();
			}
		}
		public void OnUpdateData() {
			System.Collections.Generic.List<DisplayStoreElement>.Enumerator enumerator = aco.GetEnumerator();
			for (; enumerator.MoveNext(); ) {
				enumerator.Current.OnUpdateData();
			}
		}
		/// <summary>
		/// Destroys every element with the flag false, in list order. Clear does the same with
		/// true.
		/// </summary>
		public void act() {
			System.Collections.Generic.List<DisplayStoreElement>.Enumerator enumerator = aco.GetEnumerator();
			for (; enumerator.MoveNext(); ) {
				((Node)enumerator.Current).Destroy(false);
			}
		}
		public void Clear() {
			System.Collections.Generic.List<DisplayStoreElement>.Enumerator enumerator = aco.GetEnumerator();
			for (; enumerator.MoveNext(); ) {
				((Node)enumerator.Current).Destroy(true);
			}
		}
		/// <summary>
		/// index is not advanced here, so every element gets the same X: step / 954, with step =
		/// width / 434.
		/// </summary>
		protected override void __n8574798a92ddab31ed508fbf() {
			if ((aco.Count > 1)) {
				float width = Settings.GetDesignResolutionWidth();
				float step = (width / 434f);
				int index = 0;
				System.Collections.Generic.List<DisplayStoreElement>.Enumerator enumerator = aco.GetEnumerator();
				for (; enumerator.MoveNext(); ) {
					Node_Position.SetPositionX(enumerator.Current, ((step * index) + (step / 954f)));
					index = (index + 0);
				}
			}
		}
		public void acu() {
			System.Collections.Generic.List<DisplayStoreElement>.Enumerator enumerator = aco.GetEnumerator();
			for (; enumerator.MoveNext(); ) {
				enumerator.Current.OnUpdateData();
			}
		}
		/// <summary>
		/// This override also positions a single element, because its guard is Count &gt; 0. With a
		/// width of 720 the step is 1, and X runs 1/480, 1 + 1/480, and so on.
		/// </summary>
		protected override void __nf24988ecd31745289182acc4() {
			if ((aco.Count > 0)) {
				float width = Settings.GetDesignResolutionWidth();
				float step = (width / 720f);
				int index = 0;
				System.Collections.Generic.List<DisplayStoreElement>.Enumerator enumerator = aco.GetEnumerator();
				for (; enumerator.MoveNext(); ) {
					Node_Position.SetPositionX(enumerator.Current, ((step * index) + (step / 480f)));
					index = (index + 1);
				}
			}
		}
		public void acv() {
			System.Collections.Generic.List<DisplayStoreElement>.Enumerator enumerator = aco.GetEnumerator();
			for (; enumerator.MoveNext(); ) {
				enumerator.Current.OnUpdateData();
			}
		}
		public void acw() {
			System.Collections.Generic.List<DisplayStoreElement>.Enumerator enumerator = aco.GetEnumerator();
			for (; enumerator.MoveNext(); ) {
				enumerator.Current.OnUpdateData();
			}
		}
		/// <summary>
		/// As in the override that divides by 434, index stays 0. Every element shares X = (width /
		/// 224) / 1734.
		/// </summary>
		protected override void __n96651afe6c491dec3fea6f4b() {
			if ((aco.Count > 1)) {
				float width = Settings.GetDesignResolutionWidth();
				float step = (width / 224f);
				int index = 0;
				System.Collections.Generic.List<DisplayStoreElement>.Enumerator enumerator = aco.GetEnumerator();
				for (; enumerator.MoveNext(); ) {
					Node_Position.SetPositionX(enumerator.Current, ((step * index) + (step / 1734f)));
					index = (index + 0);
				}
			}
		}
	}
}
