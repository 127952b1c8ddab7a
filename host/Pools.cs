using System;
using UnityEngine;
using Telretor.Application;
using Telretor.Application.Entities;
using Plate = Telretor.Application.Entities.Plate;

namespace Host
{
	/// <summary>
	/// The prefabs of the game's pools. A plate is eight slots of 45° around the tower's axis; each slot holds an
	/// arch tagged Normal (N), Fail (F) or Finish (E), or is a gap (-). The ball falls 7 units off the axis, through
	/// slot 0 of a plate that is not turned. An arch's box reaches 1.2 above and below the plate, so the ball
	/// (radius 1) resting 2 above a plate, where the game puts it after a landing, touches it. Prefabs sit inactive
	/// under an inactive "Prefabs" object.
	/// </summary>
	static class Pools
	{
		public const float Radius = 7f;

		static readonly string[] begin = { "NNNNNNN-", "NNNNNN--", "NNN-NNN-", "NNNNN--N" };
		static readonly string[] easy = { "NNNNNF--", "NNFNNN--", "NNN--NNF" };
		static readonly string[] mid = { "NNFN-NNF", "NFNN--FN", "FNNF-NN-", "NNFF--NN" };
		static readonly string[] hard = { "NFFN--FN", "FNF-NFF-", "NFNF--NF" };
		static readonly string[] finish = { "EEEEEEEE" };

		static Transform prefabs;

		public static void Fill(Controller controller, Action<Component> wire)
		{
			prefabs = new GameObject("Prefabs").transform;
			prefabs.gameObject.SetActive(false);

			Elements elements = controller.ig;
			elements.lu = Pool(Prefab<CharacterDecoration1>("splash", wire));
			elements.lv = Pool(Prefab<CharacterDecoration2>("ring", wire));
			elements.lw = Pool(Prefab<CharacterDecoration3>("break", wire));
			elements.lx = Pool(Prefab<Node>("coin", wire));
			elements.ly = Group("begin", begin, wire);
			elements.lz = Group("easy", easy, wire);
			elements.ma = Group("mid", mid, wire);
			elements.mb = Group("hard", hard, wire);
			elements.mc = Group("finish", finish, wire);
			elements.md = new Elements.Group { pools = new Elements.Pool[8] };
			for (int i = 0; i < 8; i++)
			{
				ArchBroken piece = Prefab<ArchBroken>("broken" + i, wire);
				piece.gameObject.AddComponent<MeshRenderer>();
				piece.material = new Material(Shader.Find("Standard"));
				piece.transform.localRotation = Quaternion.Euler(0f, i * 45f, 0f);
				elements.md.pools[i] = Pool(piece);
			}
		}

		/// <summary>The store lists' row prefabs, found by name: a row of four tiles and a category separator.</summary>
		public static void Lists(Controller controller, Action<Component> wire)
		{
			var row = Prefab<Telretor.Application.Misc.DisplayStoreRow>("reference.store.row", wire);
			var separator = Prefab<Telretor.Application.Misc.DisplayStoreSeparator>("reference.store.separator", wire);
			foreach (var tab in controller.ih.store.tabs)
			{
				tab.listview.ItemPrefabDataList.Add(new Telretor.ItemPrefabConfData { mItemPrefab = row.gameObject });
				tab.listview.ItemPrefabDataList.Add(new Telretor.ItemPrefabConfData { mItemPrefab = separator.gameObject });
			}
		}

		static Elements.Pool Pool(Node prefab)
		{
			return new Elements.Pool { prefab = prefab };
		}

		static Elements.Group Group(string name, string[] layouts, Action<Component> wire)
		{
			Elements.Group group = new Elements.Group { pools = new Elements.Pool[layouts.Length] };
			for (int i = 0; i < layouts.Length; i++)
			{
				group.pools[i] = Pool(Plate(name + i, layouts[i], wire));
			}
			return group;
		}

		static T Prefab<T>(string name, Action<Component> wire) where T : Component
		{
			GameObject prefab = new GameObject(name);
			prefab.SetActive(false);
			prefab.transform.SetParent(prefabs, false);
			T component = prefab.AddComponent<T>();
			wire?.Invoke(component);
			return component;
		}

		/// <summary>A plate: its arches are children turned by 45° each, with a box collider out at the ball's radius.</summary>
		static Plate Plate(string name, string layout, Action<Component> wire)
		{
			Plate plate = Prefab<Plate>(name, null);
			for (int i = 0; i < layout.Length; i++)
			{
				if (layout[i] == '-')
				{
					continue;
				}
				GameObject segment = new GameObject("arch" + i);
				segment.tag = layout[i] == 'N' ? "Normal" : layout[i] == 'F' ? "Fail" : "Finish";
				segment.transform.SetParent(plate.transform, false);
				segment.transform.localRotation = Quaternion.Euler(0f, i * 45f, 0f);
				MeshCollider collider = segment.AddComponent<MeshCollider>();
				collider.center = new Vector3(0f, 0f, -Radius);
				collider.size = new Vector3(2f * Radius * Mathf.Tan(22.5f * Mathf.Deg2Rad), 2.4f, 4f);
				segment.AddComponent<MeshRenderer>();
				Arch arch = segment.AddComponent<Arch>();
				arch.index = i;
				wire(arch);
			}
			// A finish plate is tagged as its arches are: its break scores nothing (Entities/Plate.BreakOut).
			if (layout.IndexOf('E') >= 0)
			{
				plate.gameObject.tag = "Finish";
			}
			wire(plate);
			return plate;
		}
	}
}
