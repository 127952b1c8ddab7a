using System;
using System.Collections.Generic;
using UnityEngine;
using Telretor.Application.Entities;

namespace Telretor.Application
{
	/// <summary>
	/// The pools of the play area: effects, coins, plates and plate shards. A pool hands out copies
	/// of its prefab; a copy hidden with Destroy goes back to it and is handed out again.
	/// </summary>
	public class Elements : Entity
	{
		/// <summary>
		/// Copies of one prefab. New copies are made under the Elements node; a copy hidden with
		/// Destroy comes back and is handed out again before a new one is made.
		/// </summary>
		[Serializable]
		public class Pool
		{
			public Node prefab;

			[NonSerialized]
			public Elements owner;

			[NonSerialized]
			protected List<Node> nodes = new List<Node>();

			[NonSerialized]
			protected Queue<Node> free = new Queue<Node>();

			public virtual Node Create()
			{
				Node node = null;

				while (node == null && free.Count > 0)
				{
					node = free.Dequeue();
					if (node == null || node.IsShown)
					{
						node = null;
					}
				}

				if (node == null)
				{
					node = UnityEngine.Object.Instantiate(prefab, owner.transform, false);
					node.returnToPool = free.Enqueue;
					nodes.Add(node);

					foreach (Entity entity in node.GetComponentsInChildren<Entity>(true))
					{
						if (entity.controller == null)
						{
							entity.controller = owner.controller;
						}
					}
				}

				node.Create();
				return node;
			}

			public virtual T Create<T>() where T : Node
			{
				return Create() as T;
			}

			/// <summary>
			/// Hides every copy in use, so all of them return to the pool.
			/// </summary>
			public virtual void Clear()
			{
				foreach (Node node in nodes)
				{
					if (node != null && node.IsShown)
					{
						node.StopTweens();
						node.Destroy(true);
					}
				}
			}

			public virtual void Pause()
			{
				foreach (Node node in nodes)
				{
					if (node != null && node.IsShown)
					{
						Node_Pause.Pause(node);
					}
				}
			}

			public virtual void Resume()
			{
				foreach (Node node in nodes)
				{
					if (node != null && node.IsShown)
					{
						Node_Pause.Resume(node);
					}
				}
			}
		}

		/// <summary>
		/// A set of pools of one kind (plates of one difficulty, shards of one arch index).
		/// </summary>
		[Serializable]
		public class Group
		{
			public Pool[] pools = new Pool[0];

			public virtual Pool GetPool(int index)
			{
				return pools[index];
			}

			/// <summary>
			/// Any pool from the given index to the last, e.g. 1 leaves out the first pool.
			/// </summary>
			public virtual Pool GetRandomPool(int index)
			{
				return pools[Math.Random(index, pools.Length - 1)];
			}

			public virtual Pool mh(int index)
			{
				return GetPool(index);
			}

			public virtual Pool mi(int index)
			{
				return GetPool(index);
			}

			public virtual Pool me(int index)
			{
				return GetRandomPool(index);
			}

			public virtual Pool mg(int index)
			{
				return GetRandomPool(index);
			}
		}

		[Header("Elements references")]
		public Elements.Pool lu;
		public Elements.Pool lv;
		public Elements.Pool lw;
		public Elements.Pool lx;
		public Elements.Group ly;
		public Elements.Group lz;
		public Elements.Group ma;
		public Elements.Group mb;
		public Elements.Group mc;
		public Elements.Group md;

		protected IEnumerable<Pool> GetPools()
		{
			foreach (Pool pool in new Pool[] { lu, lv, lw, lx })
			{
				yield return pool;
			}

			foreach (Group group in new Group[] { ly, lz, ma, mb, mc, md })
			{
				foreach (Pool pool in group.pools)
				{
					yield return pool;
				}
			}
		}

		protected override void OnStart()
		{
			base.OnStart();

			foreach (Pool pool in GetPools())
			{
				pool.owner = this;
			}
		}

		/// <summary>
		/// Sends every element in use back to its pool.
		/// </summary>
		public virtual void Clear()
		{
			foreach (Pool pool in GetPools())
			{
				pool.Clear();
			}
		}

		public virtual void Pause()
		{
			foreach (Pool pool in GetPools())
			{
				pool.Pause();
			}
		}

		public virtual void Resume()
		{
			foreach (Pool pool in GetPools())
			{
				pool.Resume();
			}
		}
	}
}
