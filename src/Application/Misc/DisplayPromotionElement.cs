/*
 * Drives one step of a tiered promotion track shown as a button, by comparing the step's `index`
 * with the promotion's current index and giving the element a matching look and behaviour. The
 * setup override sorts the element into NORMAL, COMPLETE or CURRENT through `SetState`. Each
 * transition first tears down the previous visuals, records the outgoing state in `statePrevious`,
 * and then runs a per-state setter. The action override pays out a reward only while the element
 * is CURRENT, and then moves it to COMPLETE, which in turn notifies the promotion. Several
 * alternative setters, clear routines and transition methods follow the same clear-record-apply
 * pattern with different routing.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using Telretor.Entities;

namespace Telretor.Application.Misc {
	/// <summary>
	/// A `Button` subclass, so it inherits `SetInteractions`, tween spawning and the color and
	/// scale helpers used throughout. The interactive look is switched on only by `SetCurrent` and
	/// `SetActive`.
	/// </summary>
	public class DisplayPromotionElement : Button {
		#region Internal

		#endregion

	#region External
		[Header("Entity references")]

		public Controller controller;

		[Header("DisplayPromotionElement references")]

		public Text textDefault;

		/// <summary>
		/// Created only by the CURRENT-style setters, so only the active step shows this label.
		/// </summary>
		public Text textCurrent;

		public Node nodeIcon;

		/// <summary>
		/// Marker created on completion. The clear routines destroy it only for certain index
		/// ranges, so steps outside those ranges never have it removed.
		/// </summary>
		public Node nodeComplete;

		[Header("DisplayPromotionElement settings")]

		public int index;

		/// <summary>
		/// Written by every transition method just before `state` is overwritten. Completion
		/// setters read it so that the promotion is notified only on one particular transition.
		/// </summary>
		protected DisplayPromotionElement.State statePrevious;

		/// <summary>
		/// Starts at the enum default, NONE (0), until the first transition runs.
		/// </summary>
		protected DisplayPromotionElement.State state;



		public enum State
		{
			NONE,
			NORMAL,
			COMPLETE,
			CURRENT
		}

		/// <summary>
		/// Makes the step non-interactive, colors indexes 1–6, and shows the default label and the
		/// complete marker. Index 7 keeps whatever color it already had.
		/// </summary>
		protected virtual void SetComplete()
		{
			SetInteractions(false);
			switch(index)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
					Node_Color.SetColor(this, 0d, 0.5686274509803921d, 0.37254901960784315d, 1d);
					break;
			}
			// Notifies the promotion only when the step was CURRENT just before. Earlier steps
			// marked COMPLETE during setup come from NONE or NORMAL, so they do not fire
			// `OnComplete` again.
			if(statePrevious==DisplayPromotionElement.State.CURRENT)
			{
				controller.ih.promotion.OnComplete();
			}
			textDefault.Create();
			nodeComplete.Create();
		}

		/// <summary>
		/// Resets the scale to 1 and picks exactly one state. For example, with a promotion index
		/// of 3, element 2 becomes COMPLETE, element 3 becomes CURRENT and element 4 becomes
		/// NORMAL.
		/// </summary>
		protected override void __n7d6209bf69cac27641d58d59()
		{
			base.__n7d6209bf69cac27641d58d59();
			Node_Scale.SetScale(this, 1d);
			if(index==controller.ih.promotion.GetIndex())
			{
				SetState(DisplayPromotionElement.State.CURRENT);
			}
			if(index<controller.ih.promotion.GetIndex())
			{
				SetState(DisplayPromotionElement.State.COMPLETE);
			}
			if(index>controller.ih.promotion.GetIndex())
			{
				SetState(DisplayPromotionElement.State.NORMAL);
			}
		}

		/// <summary>
		/// Same clear-then-record pattern as `SetState`, but NONE is routed to `SetIdle` and
		/// COMPLETE to `SetDone`.
		/// </summary>
		protected virtual void SwitchState(DisplayPromotionElement.State b)
		{
			Clear();
			statePrevious=state;
			state=b;
			switch(state)
			{
				case DisplayPromotionElement.State.NONE:
				{
					SetIdle();
					break;
				}

				case DisplayPromotionElement.State.COMPLETE:
				{
					SetDone();
					break;
				}
				case (DisplayPromotionElement.State)7:
				{
					SetHighlighted();
					break;
				}
			}
		}

		protected override void __nd79d9b6b8cd2ec4518bb01ba()
		{
			base.OnDestroy();
		}

		/// <summary>
		/// Does nothing unless the element is CURRENT. After it acts, the move to COMPLETE makes
		/// any repeated call a no-op.
		/// </summary>
		protected override void __nf21d3bcd02130c75e331866e()
		{
			base.__nf21d3bcd02130c75e331866e();
			// Maps the step to its reward. An index outside 1–7 leaves `amount` at 0. For example,
			// index 4 gives 500.
			int amount=0;
			switch(index)
			{
				case 1:
					amount=50;
					break;
				case 2:
					amount=100;
					break;
				case 3:
					amount=250;
					break;
				case 4:
					amount=500;
					break;
				case 5:
					amount=800;
					break;
				case 6:
					amount=1500;
					break;
				case 7:
					amount=5000;
					break;
			}
			if(state==DisplayPromotionElement.State.CURRENT)
			{
				switch(index)
				{
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
					case 6:
						controller.ii.currency.promotion.Show(amount);
						break;
					// The final step closes the promotion first. If the store has currency items
					// and plates, it opens the random-unlock popup with an empty callback.
					// Otherwise it falls back to showing the 5000 reward.
					case 7:
						controller.ih.promotion.OnClose();
						if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.NONE, false)>0 && controller.hy.store.GetItemsCount(Item.ItemType.PLATE)>0)
						{
							if(controller.hy.store.GetItemsCount(Item.ItemType.PLATE)>0)
							{
								Telretor.Application.Popups.UnlockRandom popup=controller.ii.unlock.random;
								int type=2;
								popup.Show((Item.ItemType)type, () => { }, true);
							}
						}
						else
						{
							controller.ii.currency.promotion.Show(amount);
						}
						break;
				}
				// Moves the element to COMPLETE. Because `statePrevious` is then CURRENT,
				// `SetComplete` calls `OnComplete`. Tracing index 2: `Show(100)`, then
				// `SetState(COMPLETE)`, then `OnComplete`.
				SetState(DisplayPromotionElement.State.COMPLETE);
			}
		}

		/// <summary>
		/// Non-interactive look with only the default label. It is reached from `SwitchState`
		/// (NONE) and `ApplyState` (NORMAL).
		/// </summary>
		protected virtual void SetIdle()
		{
			SetInteractions(false);
			switch(index)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
					Node_Color.SetColor(this, 1818d, 81d, 1622d, 401d);
					break;
				case 7:
					Node_Color.SetColor(this, 1001d, 299d, 1638d, 1586d);
					break;
			}
			textDefault.Create();
		}

		/// <summary>
		/// Teardown variant that calls `StopTweens()` with no argument, passes false to
		/// `textCurrent.Destroy`, and clears the marker for indexes 0–5.
		/// </summary>
		protected virtual void ClearAll()
		{
			StopTweens();
			textDefault.Destroy();
			textCurrent.Destroy(false);
			switch(index)
			{
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
					nodeComplete.Destroy(false);
					break;
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		/// <summary>
		/// Runs at the start of `SetState` so that the tweens, labels and marker of the previous
		/// state do not carry over into the next one.
		/// </summary>
		protected virtual void Clear()
		{
			StopTweens(false);
			textDefault.Destroy();
			textCurrent.Destroy();
			switch(index)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
					nodeComplete.Destroy();
					break;
			}
		}

		/// <summary>
		/// Completion variant that notifies the promotion only when the previous state was NORMAL,
		/// and passes false when creating the marker.
		/// </summary>
		protected virtual void SetDone()
		{
			SetInteractions(false);
			switch(index)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
					Node_Color.SetColor(this, 935d, 862d, 568d, 1793d);
					break;
			}
			if(statePrevious==DisplayPromotionElement.State.NORMAL)
			{
				controller.ih.promotion.OnComplete();
			}
			textDefault.Create();
			nodeComplete.Create(false);
		}

		/// <summary>
		/// The only setter reached from `SetState` that enables interaction. It sets the base color
		/// and spawns two looping sequences. The scale steps add up to 1.6 s (0.6 + 4×0.1 + 0.6),
		/// and so do the color steps (0.2 + 0.1 + 0.2 + 0.1 + 1).
		/// </summary>
		protected virtual void SetCurrent()
		{
			SetInteractions(true);
			switch(index)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
					Node_Color.SetColor(this, 0.22745098039215686d, 0.5529411764705883d, 0.7058823529411765d, 1d);
					// The second sequence flashes to RGBA 1,1,1,1 and back to the same base color
					// set just above, so each loop ends on the resting color.
					Spawn(new Tween[]
					{
						Sequence(new Tween[]
						{
							Tweener_Delay.Delay(this, 0.6d),
							Tweener_Scale.Scale(this, 0.1d, 1.02d).SetEase(Ease.InOutSine),
							Tweener_Scale.Scale(this, 0.1d, 1d).SetEase(Ease.InOutSine),
							Tweener_Scale.Scale(this, 0.1d, 1.02d).SetEase(Ease.InOutSine),
							Tweener_Scale.Scale(this, 0.1d, 1d).SetEase(Ease.InOutSine),
							Tweener_Delay.Delay(this, 0.6d),
							Tweener_Misc.Loops(this)
						}),
						Sequence(new Tween[]
						{
							Tweener_Color.Color(this, 0.2d, 1d, 1d, 1d, 1d).SetEase(Ease.InOutSine),
							Tweener_Color.Color(this, 0.1d, 0.22745098039215686d, 0.5529411764705883d, 0.7058823529411765d, 1d).SetEase(Ease.InOutSine),
							Tweener_Color.Color(this, 0.2d, 1d, 1d, 1d, 1d).SetEase(Ease.InOutSine),
							Tweener_Color.Color(this, 0.1d, 0.22745098039215686d, 0.5529411764705883d, 0.7058823529411765d, 1d).SetEase(Ease.InOutSine),
							Tweener_Delay.Delay(this, 1d),
							Tweener_Misc.Loops(this)
						})
					});
					break;
				// The final step uses the same pulse and flash timings, but with its own base
				// color in both the `SetColor` call and the flash return.
				case 7:
					Node_Color.SetColor(this, 0.7215686274509804d, 0.12549019607843137d, 1d, 1d);
					Spawn(new Tween[]
					{
						Sequence(new Tween[]
						{
							Tweener_Delay.Delay(this, 0.6d),
							Tweener_Scale.Scale(this, 0.1d, 1.02d).SetEase(Ease.InOutSine),
							Tweener_Scale.Scale(this, 0.1d, 1d).SetEase(Ease.InOutSine),
							Tweener_Scale.Scale(this, 0.1d, 1.02d).SetEase(Ease.InOutSine),
							Tweener_Scale.Scale(this, 0.1d, 1d).SetEase(Ease.InOutSine),
							Tweener_Delay.Delay(this, 0.6d),
							Tweener_Misc.Loops(this)
						}),
						Sequence(new Tween[]
						{
							Tweener_Color.Color(this, 0.2d, 1d, 1d, 1d, 1d).SetEase(Ease.InOutSine),
							Tweener_Color.Color(this, 0.1d, 0.7215686274509804d, 0.12549019607843137d, 1d, 1d).SetEase(Ease.InOutSine),
							Tweener_Color.Color(this, 0.2d, 1d, 1d, 1d, 1d).SetEase(Ease.InOutSine),
							Tweener_Color.Color(this, 0.1d, 0.7215686274509804d, 0.12549019607843137d, 1d, 1d).SetEase(Ease.InOutSine),
							Tweener_Delay.Delay(this, 1d),
							Tweener_Misc.Loops(this)
						})
					});
					break;
			}
			textCurrent.Create();
		}

		/// <summary>
		/// The main transition used by setup and the action handler. NONE has no case, so passing
		/// it only clears the visuals and records the states.
		/// </summary>
		protected virtual void SetState(DisplayPromotionElement.State b)
		{
			Clear();
			statePrevious=state;
			state=b;
			switch(state)
			{
				case DisplayPromotionElement.State.NORMAL:
				{
					SetNormal();
					break;
				}

				case DisplayPromotionElement.State.COMPLETE:
				{
					SetComplete();
					break;
				}

				case DisplayPromotionElement.State.CURRENT:
				{
					SetCurrent();
					break;
				}
			}
		}

		/// <summary>
		/// Like `SetState`, but it clears with `ClearPartial` and sends NORMAL to `SetIdle` instead
		/// of `SetNormal`.
		/// </summary>
		protected virtual void ApplyState(DisplayPromotionElement.State b)
		{
			ClearPartial();
			statePrevious=state;
			state=b;
			switch(state)
			{
				case DisplayPromotionElement.State.NORMAL:
				{
					SetIdle();
					break;
				}

				case (DisplayPromotionElement.State)6:
				{
					SetComplete();
					break;
				}
				case (DisplayPromotionElement.State)5:
				{
					SetHighlighted();
					break;
				}
			}
		}

		/// <summary>
		/// Same as `Clear` except that the marker is destroyed with a false argument.
		/// </summary>
		protected virtual void ClearPartial()
		{
			StopTweens(false);
			textDefault.Destroy();
			textCurrent.Destroy();
			switch(index)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
					nodeComplete.Destroy(false);
					break;
			}
		}

		/// <summary>
		/// Acts only when `state` holds the value 8. Indexes 0–5 show their amount directly, and
		/// index 6 takes the store-check and popup path. It then returns the element to NORMAL.
		/// </summary>
		protected override void __n5a4ea99f34c62484e18be9b0()
		{
			base.__nf21d3bcd02130c75e331866e();
			int amount=0;
			switch(index)
			{
				case 0:
					amount=-34;
					break;
				case 1:
					amount=-73;
					break;
				case 2:
					amount=167;
					break;
				case 3:
					amount=-165;
					break;
				case 4:
					amount=-198;
					break;
				case 5:
					amount=38;
					break;
				case 6:
					amount=172;
					break;
			}
			if(state==(DisplayPromotionElement.State)8)
			{
				switch(index)
				{
					case 0:
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
						controller.ii.currency.promotion.Show(amount);
						break;
					case 6:
						controller.ih.promotion.OnClose();
						if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.BALL, false)>0 && controller.hy.store.GetItemsCount(Item.ItemType.PLATE)>1)
						{
							if(controller.hy.store.GetItemsCount(Item.ItemType.PLATE)>1)
							{
								Telretor.Application.Popups.UnlockRandom popup=controller.ii.unlock.random;
								int type=5;
								popup.Show((Item.ItemType)type, () => { }, true);
							}
						}
						else
						{
							controller.ii.currency.promotion.Show(amount);
						}
						break;
				}
				SetState(DisplayPromotionElement.State.NORMAL);
			}
		}

		protected override void __n544d83a88b46aa1d4f2a1a0c()
		{
			base.OnDestroy();
		}

		/// <summary>
		/// Completion variant that notifies the promotion only when arriving from COMPLETE.
		/// </summary>
		protected virtual void SetFinished()
		{
			SetInteractions(false);
			switch(index)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
					Node_Color.SetColor(this, 1553d, 1206d, 360d, 183d);
					break;
			}
			if(statePrevious==DisplayPromotionElement.State.COMPLETE)
			{
				controller.ih.promotion.OnComplete();
			}
			textDefault.Create();
			nodeComplete.Create(false);
		}

		protected override void __n075634dbe166721125cf8072()
		{
			base.OnDestroy();
		}

		/// <summary>
		/// Gated on COMPLETE, and `amount` starts at 1 rather than 0. It ends with
		/// `ApplyState(NONE)`, which has no matching case, so the element is only cleared and left
		/// in NONE.
		/// </summary>
		protected override void __n5a940f947df67228b2857351()
		{
			base.__nf21d3bcd02130c75e331866e();
			int amount=1;
			switch(index)
			{
				case 0:
					amount=-111;
					break;
				case 1:
					amount=-108;
					break;
				case 2:
					amount=-118;
					break;
				case 3:
					amount=-41;
					break;
				case 4:
					amount=-91;
					break;
				case 5:
					amount=171;
					break;
				case 6:
					amount=25;
					break;
			}
			if(state==DisplayPromotionElement.State.COMPLETE)
			{
				switch(index)
				{
					case 0:
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
						controller.ii.currency.promotion.Show(amount);
						break;
					case 6:
						controller.ih.promotion.OnClose();
						if(controller.hy.store.GetCurrencyItemsCount(Item.ItemType.NONE, false)>0 && controller.hy.store.GetItemsCount((Item.ItemType)5)>1)
						{
							if(controller.hy.store.GetItemsCount((Item.ItemType)6)>0)
							{
								Telretor.Application.Popups.UnlockRandom popup=controller.ii.unlock.random;
								int type=0;
								popup.Show((Item.ItemType)type, () => { }, true);
							}
						}
						else
						{
							controller.ii.currency.promotion.Show(amount);
						}
						break;
				}
				ApplyState(DisplayPromotionElement.State.NONE);
			}
		}

		/// <summary>
		/// Uses the same base colors as `SetCurrent` but without interaction, tweens or the current
		/// label. The upcoming steps therefore differ from the active one only by its pulse, flash
		/// and label.
		/// </summary>
		protected virtual void SetNormal()
		{
			SetInteractions(false);
			switch(index)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
					Node_Color.SetColor(this, 0.22745098039215686d, 0.5529411764705883d, 0.7058823529411765d, 1d);
					break;
				case 7:
					Node_Color.SetColor(this, 0.7215686274509804d, 0.12549019607843137d, 1d, 1d);
					break;
			}
			textDefault.Create();
		}

		/// <summary>
		/// Interactive variant that sets colors and spawns looping sequences for indexes 0–6, then
		/// shows the current label.
		/// </summary>
		protected virtual void SetActive()
		{
			SetInteractions(true);
			switch(index)
			{
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				{
					Node_Color.SetColor(this, 715d, 923d, 669d, 1702d);
					Tween[] sequences=new Tween[1];
					Tween[] scaleTweens=new Tween[8];
					scaleTweens[0]=Tweener_Delay.Delay(this, 1722d);
					scaleTweens[0]=Tweener_Scale.Scale(this, 697d, 1534d).SetEase(Ease.InQuad);
					scaleTweens[1]=Tweener_Scale.Scale(this, 196d, 557d).SetEase(Ease.Linear);
					scaleTweens[2]=Tweener_Scale.Scale(this, 1077d, 539d).SetEase(Ease.InQuad);
					scaleTweens[5]=Tweener_Scale.Scale(this, 302d, 525d).SetEase(Ease.Unset);
					scaleTweens[7]=Tweener_Delay.Delay(this, 1123d);
					scaleTweens[2]=Tweener_Misc.Loops(this);
					sequences[0]=Sequence(scaleTweens);
					Tween[] colorTweens=new Tween[]{Tweener_Color.Color(this, 1048d, 533d, 1512d, 1458d, 877d).SetEase(Ease.InOutQuad), null};
					colorTweens[0]=Tweener_Color.Color(this, 1663d, 568d, 325d, 1895d, 1121d).SetEase(Ease.Unset);
					colorTweens[3]=Tweener_Color.Color(this, 14d, 957d, 948d, 710d, 562d).SetEase(Ease.Unset);
					colorTweens[7]=Tweener_Color.Color(this, 64d, 574d, 1556d, 1667d, 390d).SetEase(Ease.InQuad);
					colorTweens[1]=Tweener_Delay.Delay(this, 1524d);
					colorTweens[2]=Tweener_Misc.Loops(this);
					sequences[1]=Sequence(colorTweens);
					Spawn(sequences);
					break;
				}
				case 6:
				{
					Node_Color.SetColor(this, 1712d, 1259d, 1154d, 300d);
					Tween[] sequences=new Tween[3];
					Tween[] scaleTweens=new Tween[]{null, Tweener_Delay.Delay(this, 181d), null, null};
					scaleTweens[1]=Tweener_Scale.Scale(this, 1373d, 1783d).SetEase(Ease.InSine);
					scaleTweens[2]=Tweener_Scale.Scale(this, 1502d, 1176d).SetEase(Ease.InOutQuad);
					scaleTweens[4]=Tweener_Scale.Scale(this, 479d, 1254d).SetEase(Ease.InCubic);
					scaleTweens[1]=Tweener_Scale.Scale(this, 1494d, 1905d).SetEase(Ease.InQuad);
					scaleTweens[8]=Tweener_Delay.Delay(this, 1378d);
					scaleTweens[5]=Tweener_Misc.Loops(this);
					sequences[0]=Sequence(scaleTweens);
					Tween[] colorTweens=new Tween[]{Tweener_Color.Color(this, 746d, 1481d, 968d, 952d, 111d).SetEase(Ease.InSine), Tweener_Color.Color(this, 1379d, 838d, 1230d, 1979d, 230d).SetEase(Ease.InQuad)};
					colorTweens[0]=Tweener_Color.Color(this, 1319d, 570d, 669d, 415d, 1878d).SetEase(Ease.InOutSine);
					colorTweens[8]=Tweener_Color.Color(this, 1587d, 1059d, 66d, 965d, 1777d).SetEase(Ease.Unset);
					colorTweens[6]=Tweener_Delay.Delay(this, 691d);
					colorTweens[8]=Tweener_Misc.Loops(this);
					sequences[0]=Sequence(colorTweens);
					Spawn(sequences);
					break;
				}
			}
			textCurrent.Create();
		}

		/// <summary>
		/// Teardown that passes false to `textDefault.Destroy` and clears the marker for indexes
		/// 0–5.
		/// </summary>
		protected virtual void ClearLabels()
		{
			StopTweens();
			textDefault.Destroy(false);
			textCurrent.Destroy();
			switch(index)
			{
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
					nodeComplete.Destroy(false);
					break;
			}
		}

		/// <summary>
		/// Clears with `ClearPartial`, then routes NORMAL to `SetNormal` just as `SetState` does.
		/// </summary>
		protected virtual void UpdateState(DisplayPromotionElement.State b)
		{
			ClearPartial();
			statePrevious=state;
			state=b;
			switch(state)
			{
				case DisplayPromotionElement.State.NORMAL:
				{
					SetNormal();
					break;
				}

				case (DisplayPromotionElement.State)5:
				{
					SetComplete();
					break;
				}
				case (DisplayPromotionElement.State)7:
				{
					SetCurrent();
					break;
				}
			}
		}

		/// <summary>
		/// Non-interactive setter that still spawns looping tweens and shows the current label,
		/// unlike the other non-interactive setters.
		/// </summary>
		protected virtual void SetHighlighted()
		{
			SetInteractions(false);
			switch(index)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				{
					Node_Color.SetColor(this, 1347d, 1175d, 325d, 641d);
					Tween[] sequences=new Tween[0];
					Tween[] scaleTweens=new Tween[]{Tweener_Delay.Delay(this, 1640d), null, null, null, null};
					scaleTweens[0]=Tweener_Scale.Scale(this, 1460d, 962d).SetEase(Ease.OutQuad);
					scaleTweens[8]=Tweener_Scale.Scale(this, 733d, 340d).SetEase(Ease.InSine);
					scaleTweens[1]=Tweener_Scale.Scale(this, 442d, 1574d).SetEase(Ease.Unset);
					scaleTweens[2]=Tweener_Scale.Scale(this, 989d, 29d).SetEase(Ease.OutSine);
					scaleTweens[5]=Tweener_Delay.Delay(this, 1198d);
					scaleTweens[4]=Tweener_Misc.Loops(this);
					sequences[0]=Sequence(scaleTweens);
					Tween[] colorTweens=new Tween[]{Tweener_Color.Color(this, 1128d, 72d, 1363d, 1024d, 665d).SetEase(Ease.Linear), Tweener_Color.Color(this, 649d, 811d, 1543d, 1139d, 1213d).SetEase(Ease.Linear), null};
					colorTweens[6]=Tweener_Color.Color(this, 527d, 1268d, 523d, 1590d, 608d).SetEase(Ease.OutSine);
					colorTweens[4]=Tweener_Color.Color(this, 422d, 1440d, 282d, 219d, 1103d).SetEase(Ease.InOutSine);
					colorTweens[7]=Tweener_Delay.Delay(this, 1385d);
					colorTweens[0]=Tweener_Misc.Loops(this);
					sequences[0]=Sequence(colorTweens);
					Spawn(sequences);
					break;
				}
				case 7:
				{
					Node_Color.SetColor(this, 1791d, 1716d, 828d, 1217d);
					Tween[] sequences=new Tween[1];
					Tween[] scaleTweens=new Tween[]{Tweener_Delay.Delay(this, 206d), Tweener_Scale.Scale(this, 60d, 725d).SetEase(Ease.InCubic), null, Tweener_Scale.Scale(this, 925d, 117d).SetEase(Ease.OutQuad)};
					scaleTweens[7]=Tweener_Scale.Scale(this, 600d, 129d).SetEase(Ease.Linear);
					scaleTweens[6]=Tweener_Scale.Scale(this, 1240d, 753d).SetEase(Ease.InOutSine);
					scaleTweens[6]=Tweener_Delay.Delay(this, 1244d);
					scaleTweens[0]=Tweener_Misc.Loops(this);
					sequences[1]=Sequence(scaleTweens);
					Tween[] colorTweens=new Tween[]{null, Tweener_Color.Color(this, 943d, 443d, 1740d, 1483d, 414d).SetEase(Ease.OutQuad), null, null};
					colorTweens[1]=Tweener_Color.Color(this, 590d, 409d, 1719d, 775d, 989d).SetEase(Ease.InSine);
					colorTweens[2]=Tweener_Color.Color(this, 1595d, 1182d, 686d, 1179d, 807d).SetEase(Ease.InCubic);
					colorTweens[3]=Tweener_Color.Color(this, 913d, 468d, 782d, 847d, 1273d).SetEase(Ease.InOutSine);
					colorTweens[7]=Tweener_Delay.Delay(this, 1906d);
					colorTweens[1]=Tweener_Misc.Loops(this);
					sequences[0]=Sequence(colorTweens);
					Spawn(sequences);
					break;
				}
			}
			textCurrent.Create();
		}

		/// <summary>
		/// Teardown that stops tweens with no argument, passes false to `textDefault.Destroy`, and
		/// destroys the marker for indexes 0–5.
		/// </summary>
		protected virtual void ClearMarks()
		{
			StopTweens();
			textDefault.Destroy(false);
			textCurrent.Destroy();
			switch(index)
			{
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
					nodeComplete.Destroy();
					break;
			}
		}

		/// <summary>
		/// Matches `Clear` except for calling `StopTweens()` with no argument and passing false
		/// when destroying the marker.
		/// </summary>
		protected virtual void ClearTweens()
		{
			StopTweens();
			textDefault.Destroy();
			textCurrent.Destroy();
			switch(index)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
					nodeComplete.Destroy(false);
					break;
			}
		}
		#endregion
	}
}
