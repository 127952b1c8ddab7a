// Stands in for the SuperScrollView asset's list view (LoopListView2, LoopListViewItem2), in namespace Telretor beside
// its enums in src/. No scrolling: InitListView builds a row for every index at once, in order, under ContainerTrans.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Telretor
{
	[Serializable]
	public class ItemPrefabConfData
	{
		public GameObject mItemPrefab;
	}

	public class LoopListViewItem2 : MonoBehaviour { }

	public class LoopListView2 : MonoBehaviour
	{
		// Set by the scene: the row prefabs (found by their GameObject name) and where rows go (this transform when unset).
		public List<ItemPrefabConfData> ItemPrefabDataList = new List<ItemPrefabConfData>();
		public Transform ContainerTrans;
		readonly List<LoopListViewItem2> items = new List<LoopListViewItem2>();

		// The number of shown items.
		public int bng => items.Count;

		public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex, object initParam)
		{
			foreach (var old in items) if (old) Destroy(old.gameObject);
			items.Clear();
			for (int i = 0; i < itemTotalCount; i++)
			{
				LoopListViewItem2 item = onGetItemByIndex(this, i);
				if (!item) continue;
				// Rows get distinct names so that their scene paths differ.
				item.gameObject.name += "#" + i;
				items.Add(item);
			}
		}

		public LoopListViewItem2 NewListViewItem(string itemPrefabName)
		{
			ItemPrefabConfData data = ItemPrefabDataList.Find(d => d.mItemPrefab && d.mItemPrefab.name == itemPrefabName);
			if (data == null) return null;
			GameObject go = Instantiate(data.mItemPrefab, ContainerTrans ? ContainerTrans : transform);
			go.name = itemPrefabName;
			go.SetActive(true);
			LoopListViewItem2 item = go.GetComponent<LoopListViewItem2>();
			return item ? item : go.AddComponent<LoopListViewItem2>();
		}

		public LoopListViewItem2 GetShownItemByIndex(int index) => index >= 0 && index < items.Count ? items[index] : null;

		// Nothing scrolls here, so there is nothing to snap.
		public void SetSnapTargetItemIndex(int itemIndex) { }
	}
}
