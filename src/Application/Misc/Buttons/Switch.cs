/*
 * Two-state toggle button that recolours itself, slides a disable node, and swaps between an
 * enable label and a disable label. ChangeState(State) is the main path: it records the new state
 * in current and calls ShowEnabled or ShowDisabled. Activate, Deactivate and the bool toggle all
 * route through it. The play flag chooses between short tweens and setting the end values at once.
 * In the animated path, the outgoing label fades and is then destroyed, while the incoming one is
 * created before it fades in.
 */
using DG.Tweening;
using Telretor.Entities;
using UnityEngine;

namespace Telretor.Application.Misc.Buttons
{
	public class Switch : Button
	{
		[Header("Switch references")]
		public Node disable;
		public Telretor.Entities.Text enableText;
		public Telretor.Entities.Text disableText;
		/// <summary>
		/// Last state applied. The state-changing methods do nothing when asked for the state
		/// already held, so repeated calls don't restart any tweens.
		/// </summary>
		public State current;

		public enum State{NONE, ENABLE, DISABLE}

		/// <summary>
		/// Swaps ENABLE and DISABLE. In NONE nothing happens, so the switch first needs a state
		/// from Activate, Deactivate or ChangeState(State).
		/// </summary>
		public virtual void ChangeState(bool state)
		{
			switch (current)
			{
				case State.ENABLE:
					ChangeState(State.DISABLE, state);
					break;

				case State.DISABLE:
					ChangeState(State.ENABLE, state);
					break;
			}
		}

		/// <summary>
		/// Called by SwitchState for ENABLE. It follows the same structure as ShowEnabled but with
		/// its own values.
		/// </summary>
		protected virtual void ShowActive(bool switcher)
		{
			if(switcher)
			{
				StopTweens(false);
				Sequence(
					Tweener_Color.Color(this, 1142f, 751f, 819f, 500f, 993f));
				disable.StopTweens(true);
				disable.Sequence(
					Tweener_Move.Move(disable, 1679f, 1280f, 1958f, 743f));
				disableText.Create(true);
				disableText.StopTweens(true);
				Node_Color.SetFade(disableText, 1488f);
				disableText.Sequence(
					Tweener_Color.Fade(disableText, 1564f, 1101f),
					Tweener_Misc.Finish(disableText, Idle));
				enableText.StopTweens(true);
				enableText.Sequence(
					Tweener_Color.Fade(enableText, 1582f, 787f),
					Tweener_Misc.Finish(enableText, DestroyEnableText));
			}else{
				Node_Position.SetPosition(disable, 453f, 574f);
				disableText.Create(false);
				Node_Color.SetFade(disableText, 1563f);
				enableText.Destroy(true);
				Node_Color.SetColor(this, 372f, 159f, 895f, 385f);
			}
		}

		protected override void __n271379d8d84dc9d1c7da442b()
		{
			base.OnDestroy();
		}

		public Switch()
		{ }

		protected virtual void ShowInactive(bool switcher)
		{
			if(switcher)
			{
				StopTweens(false);
				Sequence(
					Tweener_Color.Color(this, 1841f, 1462f, 1048f, 1439f, 623f));
				disable.StopTweens(false);
				disable.Sequence(
					Tweener_Move.Move(disable, 1930f, 736f, 1273f, 1075f));
				disableText.Create(true);
				disableText.StopTweens(false);
				Node_Color.SetFade(disableText, 1552f);
				disableText.Sequence(
					Tweener_Color.Fade(disableText, 176f, 344f),
					Tweener_Misc.Finish(disableText, Idle));
				enableText.StopTweens(false);
				enableText.Sequence(
					Tweener_Color.Fade(enableText, 807f, 1213f),
					Tweener_Misc.Finish(enableText, DestroyEnableText));
			}else{
				Node_Position.SetPosition(disable, 1696f, 1217f);
				disableText.Create(true);
				Node_Color.SetFade(disableText, 542f);
				enableText.Destroy(true);
				Node_Color.SetColor(this, 802f, 1898f, 1947f, 1898f);
			}
		}

		private void DestroyDisableText()
		{
			disableText.Destroy(true);
		}

		protected override void __n1ab9203ead30c13782efb5de()
		{
			base.OnDestroy();
		}

		/// <summary>
		/// Reaches ENABLE from NONE or DISABLE; when already ENABLE nothing is done.
		/// </summary>
		public virtual void Activate(bool state)
		{
			switch(current)
			{
				case State.NONE:
					ChangeState(State.ENABLE, state);
					break;

				case State.DISABLE:
					ChangeState(State.ENABLE, state);
					break;
			}
		}

		protected override void __nd79d9b6b8cd2ec4518bb01ba()
		{
			base.OnDestroy();
		}

		/// <summary>
		/// Toggles the state with animation before running the base behaviour.
		/// </summary>
		protected override void __nf21d3bcd02130c75e331866e()
		{
			ChangeState(true);
			base.__nf21d3bcd02130c75e331866e();
		}

		/// <summary>
		/// A separate path from ChangeState. NONE goes to ShowNone and ENABLE goes to ShowActive,
		/// while DISABLE only records the state with no display change.
		/// </summary>
		public virtual void SwitchState(State state, bool play = false)
		{
			if(current != state)
			{
				current = state;
				switch(current)
				{
					case State.NONE:
						ShowNone(play);
						break;

					case State.ENABLE:
						ShowActive(play);
						break;
				}
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		/// <summary>
		/// Moves to DISABLE without animation, then runs the base behaviour.
		/// </summary>
		protected override void __n3263d6864d570ea0bf492771()
		{
			Deactivate(false);
			base.__nf21d3bcd02130c75e331866e();
		}

		protected override void __n5b74531c61b74e45418d6061()
		{
			base.OnDestroy();
		}

		/// <summary>
		/// Reaches DISABLE from NONE or ENABLE; when already DISABLE nothing is done.
		/// </summary>
		public virtual void Deactivate(bool state)
		{
			switch(current)
			{
				case State.NONE:
					ChangeState(State.DISABLE, state);
					break;

				case State.ENABLE:
					ChangeState(State.DISABLE, state);
					break;
			}
		}

		/// <summary>
		/// Trace with play true, everything over 0.1 seconds: the button colour tweens to 0.918,
		/// 0.643, 0, 1 and the disable node moves to 40, 0. The enable label is created and fades
		/// from 0 to 1, while the disable label fades to 0 and is destroyed. With play false the
		/// same end values are set directly, which matches the first tween argument being the
		/// duration.
		/// </summary>
		protected virtual void ShowEnabled(bool switcher)
		{
			if(switcher)
			{
				// Halts tweens from an earlier transition on each node before new ones start.
				StopTweens(false);
				Sequence(
					Tweener_Color.Color(this, 0.1f, 0.9176470588235294f, 0.6431372549019608f, 0f, 1));
				disable.StopTweens(false);
				disable.Sequence(
					Tweener_Move.Move(disable, 0.1f, 40f, 0f, 0f));
				enableText.Create(true);
				enableText.StopTweens(false);
				Node_Color.SetFade(enableText, 0f);
				enableText.Sequence(
					Tweener_Color.Fade(enableText, 0.1f, 1f),
					Tweener_Misc.Finish(enableText, Idle));
				disableText.StopTweens(false);
				disableText.Sequence(
					Tweener_Color.Fade(disableText, 0.1f, 0f),
					Tweener_Misc.Finish(disableText, DestroyDisableText));
			}else{
				Node_Position.SetPosition(disable, 40f, 0f);
				enableText.Create(true);
				Node_Color.SetFade(enableText, 1f);
				disableText.Destroy(true);
				Node_Color.SetColor(this, 0.9176470588235294f, 0.6431372549019608f, 0f, 1f);
			}
		}

		protected override void __n544d83a88b46aa1d4f2a1a0c()
		{
			base.OnDestroy();
		}

		/// <summary>
		/// Completion callback for fade-ins, where nothing needs to follow.
		/// </summary>
		private static void Idle()
		{ }

		/// <summary>
		/// Runs once the fade-out ends, so the hidden label is removed; each Show method creates it
		/// again before fading it in.
		/// </summary>
		private void DestroyEnableText()
		{
			enableText.Destroy(true);
		}

		/// <summary>
		/// Mirror of ShowEnabled. The colour has equal red, green and blue of about 0.486, the
		/// disable node goes to -45, 0, and the disable label is shown while the enable label fades
		/// and is destroyed.
		/// </summary>
		protected virtual void ShowDisabled(bool switcher)
		{
			if(switcher)
			{
				StopTweens(false);
				Sequence(
					Tweener_Color.Color(this, 0.1f, 0.48627450980392156f, 0.48627450980392156f, 0.48627450980392156f, 1f));
				disable.StopTweens(false);
				disable.Sequence(
					Tweener_Move.Move(disable, 0.1f, -45f, 0f, 0f));
				disableText.Create(true);
				disableText.StopTweens(false);
				Node_Color.SetFade(disableText, 0f);
				disableText.Sequence(
					Tweener_Color.Fade(disableText, 0.1f, 1f),
					Tweener_Misc.Finish(disableText, Idle));
				enableText.StopTweens(false);
				enableText.Sequence(
					Tweener_Color.Fade(enableText, 0.1f, 0f),
					Tweener_Misc.Finish(enableText, DestroyEnableText));
			}else{
				Node_Position.SetPosition(disable, -45f, 0f);
				disableText.Create(true);
				Node_Color.SetFade(disableText, 1f);
				enableText.Destroy(true);
				Node_Color.SetColor(this, 0.48627450980392156f, 0.48627450980392156f, 0.48627450980392156f, 1f);
			}
		}

		protected override void __neb0946ccc86d1703ab2653bd()
		{
			Deactivate(false);
			base.__nf21d3bcd02130c75e331866e();
		}

		protected override void __n86dd7fba68b3a9ed9a0f75be()
		{
			base.__n7d6209bf69cac27641d58d59();
		}

		/// <summary>
		/// Records the state, then shows ENABLE and DISABLE. NONE is recorded with no display
		/// change.
		/// </summary>
		public virtual void ChangeState(State state, bool play = false)
		{
			if(current != state)
			{
				current = state;
				switch(current)
				{
					case State.ENABLE:
						ShowEnabled(play);
						break;

					case State.DISABLE:
						ShowDisabled(play);
						break;
				}
			}
		}

		protected override void __n7d6209bf69cac27641d58d59()
		{
			base.__n7d6209bf69cac27641d58d59();
		}

		/// <summary>
		/// Called by SwitchState for NONE. It uses the same structure as the other Show methods,
		/// with its own values.
		/// </summary>
		protected virtual void ShowNone(bool switcher)
		{
			if(switcher)
			{
				StopTweens(false);
				Sequence(
					Tweener_Color.Color(this, 1141f, 174f, 860f, 595f, 1677f));
				disable.StopTweens(true);
				disable.Sequence(
					Tweener_Move.Move(disable, 1219f, 1110f, 1962f, 1445f));
				enableText.Create(false);
				enableText.StopTweens(false);
				Node_Color.SetFade(enableText, 14f);
				enableText.Sequence(
					Tweener_Color.Fade(enableText, 591f, 1924f),
					Tweener_Misc.Finish(enableText, Idle));
				disableText.StopTweens(false);
				disableText.Sequence(
					null, 
					Tweener_Color.Fade(disableText, 821f, 537f),
					Tweener_Misc.Finish(disableText, DestroyDisableText));
			}else{
				Node_Position.SetPosition(disable, 1098f, 148f);
				enableText.Create(true);
				Node_Color.SetFade(enableText, 1453f);
				disableText.Destroy(false);
				Node_Color.SetColor(this, 1629f, 1819f, 453f, 1138f);
			}
		}
	}
}
