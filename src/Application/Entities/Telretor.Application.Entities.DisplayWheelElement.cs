/*
 * Shows exactly one of three child nodes (currency, plate, ball) according to the display mode,
 * checking item counts from the store. Every public refresh method follows the same pattern: it
 * destroys all three nodes, then creates one of them for the current display value. When a store
 * count fails the method's threshold, it rewrites display and calls another refresh method, which
 * starts the cycle again. The protected overrides are lifecycle hooks: most call the base class's
 * __n7d6209bf69cac27641d58d59 and then a chosen refresh method, and the rest call base.OnDestroy
 * and then destroy all three nodes.
 */
using UnityEngine;
using Telretor.Application.Misc;

namespace Telretor.Application.Entities
{
	/// <summary>
	/// Entity whose visible child is picked from the display field, so display has to be set before
	/// any of the refresh methods runs.
	/// </summary>
	public class DisplayWheelElement : Entity
	{
		[Header("DisplayWheelElement references")]
		public States states;

		/// <summary>
		/// Serializable so Unity can store the struct as a field, which lets the three nodes be
		/// assigned in the inspector.
		/// </summary>
		[System.Serializable]
		public struct States
		{
			public Node currency;
			public Node plate;
			public Node ball;
		}

		[Header("DisplayWheelElement settings")]
		public DisplayWheel.SoundState display;

		public int slot;

		/// <summary>
		/// Destroys all three nodes, then creates at most one of them; a display value that matches
		/// no case leaves nothing shown.
		/// </summary>
		public virtual void Refresh()
		{
			this.states.currency.Destroy( ) ;
			this.states.plate.Destroy( ) ;
			this.states.ball.Destroy( ) ;

			switch(this.display)
			{
				case DisplayWheel.SoundState.NONE: this.states.currency.Create( true ) ; break;
				// Falls back when the non-negative check fails: display becomes NONE and
				// RefreshBall runs, whose switch has no NONE case, so after that fallback all
				// nodes stay destroyed.
				case (DisplayWheel.SoundState)8:
					if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.PLATE,false) < 0)
					{
						this.display = DisplayWheel.SoundState.NONE;
						this.RefreshBall();
					}
					else this.states.plate.Create( ) ;
				break;
				case DisplayWheel.SoundState.CURRENCY:
					// On fallback, UpdateStates runs with display NONE; its switch handles only
					// CURRENCY, PLATE and BALL, so nothing is created.
					if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.BALL,true) < 0)
					{
						this.display = DisplayWheel.SoundState.NONE;
						this.UpdateStates();
					}
					else this.states.ball.Create( ) ;
				break;
			}
		}

		public DisplayWheelElement()
		{
		}

		/// <summary>
		/// Each hook of this shape calls the base's __n7d6209bf69cac27641d58d59 rather than its own
		/// base method, so the base work in that method runs before the refresh.
		/// </summary>
		protected override void __nb77d78971d74bb0ffc1c0bfb()
		{
			base.__n7d6209bf69cac27641d58d59();
			this.RefreshPlate();
		}

		/// <summary>
		/// Same destroy-then-create pattern; the two checked cases both fall back by setting
		/// display to CURRENCY and calling RefreshFallback, which then creates the currency node
		/// with true.
		/// </summary>
		public virtual void RefreshPlate()
		{
			this.states.currency.Destroy( ) ;
			this.states.plate.Destroy( ) ;
			this.states.ball.Destroy( true ) ;

			switch(this.display)
			{
				case DisplayWheel.SoundState.NONE: this.states.currency.Create( ) ; break;
				case DisplayWheel.SoundState.CURRENCY:
					if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.PLATE,false) < 0)
					{
						this.display = DisplayWheel.SoundState.CURRENCY;
						this.RefreshFallback();
					}
					else this.states.plate.Create( true ) ;
				break;
				case (DisplayWheel.SoundState)8:
					if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.NONE,true) < 0)
					{
						this.display = DisplayWheel.SoundState.CURRENCY;
						this.RefreshFallback();
					}
					else this.states.ball.Create( ) ;
				break;
			}
		}

		protected override void __n5129c1d0097600ac8d11c63a()
		{
			base.__n7d6209bf69cac27641d58d59();
			this.RefreshItems();
		}

		protected override void __nd2c8531397d580cde87594dd()
		{
			base.__n7d6209bf69cac27641d58d59();
			this.RefreshCurrency();
		}

		/// <summary>
		/// Teardown hooks call base.OnDestroy first, then destroy all three nodes; they differ only
		/// in which Destroy calls pass true.
		/// </summary>
		protected override void __n075634dbe166721125cf8072()
		{
			base.OnDestroy();
			this.states.currency.Destroy( true ) ;
			this.states.plate.Destroy( true ) ;
			this.states.ball.Destroy( ) ;
		}

		/// <summary>
		/// Only CURRENCY and the value 6 are handled here; on fallback display becomes NONE and
		/// RefreshPlate creates the currency node.
		/// </summary>
		public virtual void RefreshBall()
		{
			this.states.currency.Destroy( ) ;
			this.states.plate.Destroy( ) ;
			this.states.ball.Destroy( true ) ;

			switch(this.display)
			{
				case DisplayWheel.SoundState.CURRENCY: this.states.currency.Create( ) ; break;
				case (DisplayWheel.SoundState)6:
					if(controller.hy.store.GetCurrencyItemsCount((Item.ItemType)8,false) < 0)
					{
						this.display = DisplayWheel.SoundState.NONE;
						this.RefreshPlate();
					}
					else this.states.plate.Create( true ) ;
				break;
			}
		}

		/// <summary>
		/// The CURRENCY case checks the NONE item type and, if it passes, creates the ball node; on
		/// fallback it resets display to NONE and defers to RefreshFallback.
		/// </summary>
		public virtual void RefreshCurrency()
		{
			this.states.currency.Destroy( true ) ;
			this.states.plate.Destroy( true ) ;
			this.states.ball.Destroy( ) ;

			switch(this.display)
			{
				case DisplayWheel.SoundState.NONE: this.states.currency.Create( ) ; break;
				case DisplayWheel.SoundState.CURRENCY:
					if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.NONE,false) < 0)
					{
						this.display = DisplayWheel.SoundState.NONE;
						this.RefreshFallback();
					}
					else this.states.ball.Create( ) ;
				break;
			}
		}

		/// <summary>
		/// Unlike most checks in this class, the PLATE case uses a threshold of 1: a count of 0
		/// already counts as empty, sets display to CURRENCY, and RefreshFallback then creates the
		/// currency node.
		/// </summary>
		public virtual void RefreshAlternate()
		{
			this.states.currency.Destroy( ) ;
			this.states.plate.Destroy( true ) ;
			this.states.ball.Destroy( ) ;

			switch(this.display)
			{
				case DisplayWheel.SoundState.CURRENCY: this.states.currency.Create( true ) ; break;
				case (DisplayWheel.SoundState)5:
					if(controller.hy.store.GetCurrencyItemsCount((Item.ItemType)5,true) < 0)
					{
						this.display = DisplayWheel.SoundState.NONE;
						this.RefreshReward();
					}
					else this.states.plate.Create( ) ;
				break;
				case DisplayWheel.SoundState.PLATE:
					if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.NONE,true) < 1)
					{
						this.display = DisplayWheel.SoundState.CURRENCY;
						this.RefreshFallback();
					}
					else this.states.ball.Create( true ) ;
				break;
			}
		}

		protected override void __n159ee15438545bb6138edcfd()
		{
			base.__n7d6209bf69cac27641d58d59();
			this.RefreshSelection();
		}

		/// <summary>
		/// Only CURRENCY creates a node; for any other display value the element is left with all
		/// three nodes destroyed.
		/// </summary>
		public virtual void RefreshSelection()
		{
			this.states.currency.Destroy( ) ;
			this.states.plate.Destroy( ) ;
			this.states.ball.Destroy( true ) ;

			switch(this.display)
			{
				case DisplayWheel.SoundState.CURRENCY: this.states.currency.Create( true ) ; break;
			}
		}

		protected override void __n12d5ebbb032ee17e10600946()
		{
			base.__n7d6209bf69cac27641d58d59();
			this.RefreshCurrency();
		}

		protected override void __n0af83cdabab9907043b2d158()
		{
			base.__n7d6209bf69cac27641d58d59();
			this.RefreshBall();
		}

		protected override void __nd0d99c92bca683a25f523cac()
		{
			base.OnDestroy();
			this.states.currency.Destroy( ) ;
			this.states.plate.Destroy( true ) ;
			this.states.ball.Destroy( true ) ;
		}

		protected override void __n96651afe6c491dec3fea6f4b()
		{
			base.__n7d6209bf69cac27641d58d59();
			this.RefreshItems();
		}

		protected override void __n2c33728f466d92fe475bb740()
		{
			base.__n7d6209bf69cac27641d58d59();
			this.RefreshAlternate();
		}

		/// <summary>
		/// For case 6 with a BALL count of 0, the check 0 &lt; 1 holds, so display becomes CURRENCY
		/// and RefreshSelection creates the currency node with true.
		/// </summary>
		public virtual void RefreshReward()
		{
			this.states.currency.Destroy( true ) ;
			this.states.plate.Destroy( ) ;
			this.states.ball.Destroy( ) ;

			switch(this.display)
			{
				case DisplayWheel.SoundState.NONE: this.states.currency.Create( ) ; break;
				case (DisplayWheel.SoundState)6:
					if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.BALL,false) < 1)
					{
						this.display = DisplayWheel.SoundState.CURRENCY;
						this.RefreshSelection();
					}
					else this.states.plate.Create( true ) ;
				break;
				case (DisplayWheel.SoundState)8:
					if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.NONE,false) < 0)
					{
						this.display = DisplayWheel.SoundState.NONE;
						this.RefreshCurrency();
					}
					else this.states.ball.Create( true ) ;
				break;
			}
		}

		/// <summary>
		/// Example: display PLATE and a PLATE count of 0 gives 0 &lt; 1, so display becomes
		/// CURRENCY and UpdateStates calls itself once more. The CURRENCY case does not recurse, so
		/// the second pass creates the currency node and the calls end there. Every Destroy and
		/// Create here passes true.
		/// </summary>
		public virtual void UpdateStates()
		{
			this.states.currency.Destroy( true );
			this.states.plate.Destroy( true );
			this.states.ball.Destroy( true );

			switch(this.display)
			{
				case DisplayWheel.SoundState.CURRENCY: this.states.currency.Create( true ) ; break;
				case DisplayWheel.SoundState.PLATE:
					if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.PLATE,false) < 1)
					{
						this.display = DisplayWheel.SoundState.CURRENCY;
						this.UpdateStates();
					}
					else this.states.plate.Create( true ) ;
				break;
				case DisplayWheel.SoundState.BALL:
					if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.BALL ,false) < 1)
					{
						this.display = DisplayWheel.SoundState.CURRENCY;
						this.UpdateStates();
					}
					else this.states.ball.Create( true ) ;
				break;
			}
		}

		/// <summary>
		/// Many other hooks in this class call the base version of this method directly, so this
		/// override's UpdateStates call runs only when this hook itself is invoked.
		/// </summary>
		protected override void __n7d6209bf69cac27641d58d59()
		{
			base.__n7d6209bf69cac27641d58d59();
			this.UpdateStates();
		}

		protected override void __n7ba0af0ce5ecc82be35c37d8()
		{
			base.OnDestroy();
			this.states.currency.Destroy( true ) ;
			this.states.plate.Destroy( ) ;
			this.states.ball.Destroy( ) ;
		}

		/// <summary>
		/// Case 8 with a BALL count below 1 sets display to CURRENCY and calls Refresh, which runs
		/// its own CURRENCY check on BALL with the threshold 0.
		/// </summary>
		public virtual void RefreshItems()
		{
			this.states.currency.Destroy( true ) ;
			this.states.plate.Destroy( true ) ;
			this.states.ball.Destroy( true ) ;

			switch(this.display)
			{
				case DisplayWheel.SoundState.CURRENCY: this.states.currency.Create( ) ; break;
				case (DisplayWheel.SoundState)7:
					if(controller.hy.store.GetCurrencyItemsCount((Item.ItemType)5,false) < 1)
					{
						this.display = DisplayWheel.SoundState.NONE;
						this.RefreshItems();
					}
					else this.states.plate.Create( ) ;
				break;
				case (DisplayWheel.SoundState)8:
					if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.BALL,true) < 1)
					{
						this.display = DisplayWheel.SoundState.CURRENCY;
						this.Refresh();
					}
					else this.states.ball.Create( true ) ;
				break;
			}
		}

		protected override void __n2c7fd240409f1890b7935c83()
		{
			base.__n7d6209bf69cac27641d58d59();
			this.RefreshPlate();
		}

		/// <summary>
		/// Calls the base teardown before releasing the nodes, passing true to all three Destroy
		/// calls.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();
			this.states.currency.Destroy( true ) ;
			this.states.plate.Destroy( true ) ;
			this.states.ball.Destroy( true ) ;
		}

		protected override void __nd790abec9ba6f116dc6c137a()
		{
			base.__n7d6209bf69cac27641d58d59();
			this.RefreshCurrency();
		}

		protected override void __nf24988ecd31745289182acc4()
		{
			base.__n7d6209bf69cac27641d58d59();
			this.Refresh();
		}

		/// <summary>
		/// Many fallbacks end here with display set to CURRENCY, and in that case this method
		/// creates the currency node with true and makes no further call.
		/// </summary>
		public virtual void RefreshFallback()
		{
			this.states.currency.Destroy( ) ;
			this.states.plate.Destroy( true ) ;
			this.states.ball.Destroy( ) ;

			switch(this.display)
			{
				case DisplayWheel.SoundState.CURRENCY: this.states.currency.Create( true ) ; break;
				case (DisplayWheel.SoundState)6:
					if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.NONE,true) < 0)
					{
						this.display = DisplayWheel.SoundState.NONE;
						this.RefreshPlate();
					}
					else this.states.plate.Create( ) ;
				break;
				case DisplayWheel.SoundState.BALL:
					if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.BALL,true) < 0)
					{
						this.display = DisplayWheel.SoundState.NONE;
						this.Refresh();
					}
					else this.states.ball.Create( ) ;
				break;
			}
		}
	}
}
