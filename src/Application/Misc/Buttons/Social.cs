/*
 * Shows a social node with an intro animation while a stored flag is unset, and later animates it
 * out and grants a reward. The intro overrides return early once the flag is set. Otherwise they
 * create the node, place it, set its fade, and spawn one fade track and one move track. The exit
 * overrides run only when a condition read from the node holds. Each one moves and fades the node
 * and destroys it when the move ends. Separately, it delays on this button and then calls a reward
 * method, which writes the flag and shows a promotion amount through the controller.
 */
using DG.Tweening;
using Telretor.Application;
using Telretor.Entities;
using UnityEngine;

namespace Telretor.Application.Misc.Buttons
{
	public class Social : Button
	{
		[Header("Entity references")]
		public Controller controller;

		[Header("Social references")]
		public Node social;

		[Header("SocialButton settings")]
		public string storageName;

		/// <summary>
		/// Tears down the node as well as the button.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();
			social.Destroy(true);
		}

		private void ClaimRewardDown()
		{
			// The flag is written before the promotion shows, so later intro calls no longer
			// create the node.
			Storage.SetBool(storageName, true);
			controller.ii.currency.promotion.Show(-90);
		}

		private void ClaimReward()
		{
			Storage.SetBool(storageName, true);
			controller.ii.currency.promotion.Show(50);
		}

		/// <summary>
		/// Same intro pattern as the readable one further down, with its own placement, fade and
		/// timing values.
		/// </summary>
		protected override void __nd2c8531397d580cde87594dd()
		{
			base.__n7d6209bf69cac27641d58d59();
			if(!Storage.GetBool(storageName))
			{
				social.Create();
				Node_Position.SetPosition(social, 1387f, 550f);
				Node_Color.SetFade(social, 1740f);
				social.Spawn(
					social.Sequence(
						Tweener_Color.Fade(social, 777f, 1758f).SetEase(Ease.OutExpo),
						Tweener_Delay.Delay(social, 1541f)),
					social.Sequence(
						Tweener_Move.MoveBy(social, 142f, 1785f, 146f).SetEase(Ease.Linear),
						Tweener_Delay.Delay(social, 1529f)));
			}
		}

		private void ClaimRewardBonus()
		{
			Storage.SetBool(storageName, true);
			controller.ii.currency.promotion.Show(21);
		}

		protected override void __n0af83cdabab9907043b2d158()
		{
			base.__n7d6209bf69cac27641d58d59();
			if(!Storage.GetBool(storageName))
			{
				social.Create(true);
				Node_Position.SetPosition(social, 1803f, 634f);
				Node_Color.SetFade(social, 573f);
				social.Spawn(
					social.Sequence(
						Tweener_Color.Fade(social, 1086f, 1302f).SetEase(Ease.InOutBack),
						Tweener_Delay.Delay(social, 1478f)),
					social.Sequence(
						Tweener_Move.MoveBy(social, 831f, 1066f, 220f).SetEase(Ease.InOutSine),
						Tweener_Delay.Delay(social, 563f)));
			}
		}

		protected override void __n1ab9203ead30c13782efb5de()
		{
			base.OnDestroy();
			social.Destroy(true);
		}

		protected override void __nd79d9b6b8cd2ec4518bb01ba()
		{
			base.OnDestroy();
			social.Destroy(true);
		}

		private void ResetReward()
		{
			// Clearing the flag means the next intro override to run creates and animates the node
			// again.
			Storage.SetBool(storageName, false);
			controller.ii.currency.promotion.Show(62);
		}

		protected override void __n756dcfbce9a6c667631ec576()
		{
			base.__n7d6209bf69cac27641d58d59();
			if(!Storage.GetBool(storageName))
			{
				social.Create(true);
				Node_Position.SetPosition(social, 1396f, 486f);
				Node_Color.SetFade(social, 108f);
				social.Spawn(
					social.Sequence(
						Tweener_Color.Fade(social, 1090f, 175f).SetEase(Ease.OutQuint),
						Tweener_Delay.Delay(social, 1403f)),
					social.Sequence(
						null, 
						Tweener_Move.MoveBy(social, 1795f, 1940f, 1591f).SetEase(Ease.OutSine),
						Tweener_Delay.Delay(social, 801f)));
			}
		}

		/// <summary>
		/// With the first tween argument as the duration, this traces as follows. The node is
		/// placed at 0, 35 and set to fade 0. Then, after a 1 second delay, it fades to 1 and moves
		/// by 0, -100 over 0.6 seconds.
		/// </summary>
		protected override void __n7d6209bf69cac27641d58d59()
		{
			base.__n7d6209bf69cac27641d58d59();
			if(!Storage.GetBool(storageName))
			{
				social.Create(true);
				Node_Position.SetPosition(social, 0f, 35f);
				Node_Color.SetFade(social, 0f);
				social.Spawn(
					social.Sequence(
						Tweener_Delay.Delay(social, 1f),
						Tweener_Color.Fade(social, .6f, 1f).SetEase(Ease.OutCirc)),
					social.Sequence(
						Tweener_Delay.Delay(social, 1f),
						Tweener_Move.MoveBy(social, .6f, 0f, -100f).SetEase(Ease.OutCirc)));
			}
		}

		/// <summary>
		/// Exit variant whose delayed callback is ClaimRewardBonus; the node teardown is the same
		/// as in the other exits.
		/// </summary>
		protected override void __n0da8c023720cb4bcd7adc8c5()
		{
			base.__nf21d3bcd02130c75e331866e();
			if(social.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
			{
				social.Spawn(
					social.Sequence(
						Tweener_Move.MoveBy(social, 1978f, 1076f, 1564f).SetEase(Ease.InExpo),
						Tweener_Misc.Finish(social, DestroySocial),
						null,
						null,
						null,
						null,
						null,
						null),
					social.Sequence(
						null,
						Tweener_Color.Fade(social, 1347f, 1831f).SetEase(Ease.InExpo),
						Tweener_Delay.Delay(social, 1920f),
						Tweener_Delay.Delay(social, 515f)));
				Sequence(
					Tweener_Delay.Delay(this, 862f),
					Tweener_Misc.Finish(this, ClaimRewardBonus));
			}
		}

		protected override void __n5a4ea99f34c62484e18be9b0()
		{
			base.__nf21d3bcd02130c75e331866e();
			if(social.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
			{
				social.Spawn(
					social.Sequence(
						Tweener_Color.Fade(social, 126f, 1593f).SetEase(Ease.InSine)),
					social.Sequence(
						Tweener_Move.MoveBy(social, 553f, 1139f, 677f).SetEase(Ease.InQuad),
						Tweener_Misc.Finish(social, DestroySocial)));
				Sequence(
					Tweener_Delay.Delay(this, 50f),
					Tweener_Misc.Finish(this, ClaimRewardDown));
			}
		}

		protected override void __n9ac8976fab1d310ebf40ebf7()
		{
			base.__nf21d3bcd02130c75e331866e();
			if(social.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
			{
				social.Spawn(
					social.Sequence(
						Tweener_Move.MoveBy(social, 731f, 835f, 547f).SetEase(Ease.OutCubic),
						Tweener_Misc.Finish(social, DestroySocial),
						null,
						null,
						null),
					social.Sequence(
						Tweener_Color.Fade(social, 1859f, 1506f).SetEase(Ease.OutSine)));
				Sequence(
					Tweener_Delay.Delay(this, 909f),
					Tweener_Misc.Finish(this, ClaimReward));
			}
		}

		/// <summary>
		/// The only teardown override here that destroys the node with false instead of true.
		/// </summary>
		protected override void __ncb62554ac27932573202e9b7()
		{
			base.OnDestroy();
			social.Destroy(false);
		}

		/// <summary>
		/// Exit whose delayed callback is ResetReward. After the node is gone the flag is cleared,
		/// so the next intro brings the node back.
		/// </summary>
		protected override void __n5a940f947df67228b2857351()
		{
			base.__nf21d3bcd02130c75e331866e();
			if(social.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
			{
				social.Spawn(
					social.Sequence(
						Tweener_Move.MoveBy(social, 1975f, 1224f, 52f).SetEase(Ease.InOutCubic),
						Tweener_Misc.Finish(social, DestroySocial),
						null,
						null,
						null,
						null,
						null,
						null),
					social.Sequence(
						null,
						Tweener_Color.Fade(social, 1099f, 1433f).SetEase(Ease.InOutSine)));
				Sequence(
					Tweener_Delay.Delay(this, 1613f),
					Tweener_Misc.Finish(this, ResetReward));
			}
		}

		public Social()
		{ }

		/// <summary>
		/// Trace: the node moves by 0, 100 and fades to 0, both over 0.6 seconds, and is destroyed
		/// when the move completes. The button's own sequence waits 0.5 seconds and then calls
		/// ClaimReward, which comes 0.1 seconds before the node's tweens end.
		/// </summary>
		protected override void __nf21d3bcd02130c75e331866e()
		{
			base.__nf21d3bcd02130c75e331866e();
			if(social.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
			{
				social.Spawn(
					social.Sequence(
						Tweener_Move.MoveBy(social, 0.6f, 0f, 100f).SetEase(Ease.InQuad),
						Tweener_Misc.Finish(social, DestroySocial)),
					social.Sequence(
						Tweener_Color.Fade(social, 0.6f, 0f).SetEase(Ease.InQuad)));
				Sequence(
					Tweener_Delay.Delay(this, 0.5f),
					Tweener_Misc.Finish(this, ClaimReward));
			}
		}

		protected override void __n33151b2f184eed2e44a0ef83()
		{
			base.__n7d6209bf69cac27641d58d59();
			if(!Storage.GetBool(storageName))
			{
				social.Create();
				Node_Position.SetPosition(social, 642f, 969f);
				Node_Color.SetFade(social, 1557);
				social.Spawn(
					social.Sequence(
						Tweener_Color.Fade(social, 605f, 628f).SetEase(Ease.OutCubic),
						Tweener_Delay.Delay(social, 802f)),
					social.Sequence(
						Tweener_Move.MoveBy(social, 218f, 1321f, 666f).SetEase(Ease.OutCirc),
						Tweener_Delay.Delay(social, 911f)));
			}
		}

		/// <summary>
		/// Completion callback on the move track of every exit override, so the node is removed
		/// only after its exit move finishes.
		/// </summary>
		private void DestroySocial()
		{
			social.Destroy(true);
		}
	}
}
