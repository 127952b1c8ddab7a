/*
 * Shows a popup that announces an unlocked store item, then animates it in and out. Show stores
 * the item index, the item type and a callback in fields, marks the store item as SELECTED, shows
 * the base popup and plays the action sound. CustomShow reads itemType to choose which picture
 * node and which title to animate, then animates the shared backdrop, the bbt node and the close
 * button. CustomHide stops and tweens out all of these whatever the type was. A 0.5 s popup-level
 * delay then ends in OnHideComplete, which runs OnHide to destroy the close button and then
 * destroys the popup.
 */
using UnityEngine;
using DG.Tweening;

namespace Telretor.Application.Popups
{
	/// <summary>
	/// The callback field __nc32002ea8b62958d8b7813e0 is assigned by Show and by
	/// __n53aea860b11ad8933131a3e5, and every Hide wrapper passes whatever value was stored last.
	/// </summary>
	public class UnlockIndex : Popup
	{
		/// <summary>
		/// bbq holds the close button and bbr the three title texts. CustomShow uses title1 for
		/// balls, title2 for plates and title3 for songs, and CustomHide tweens all three out.
		/// </summary>
		[Header("UnlockIndex references")]
		public Buttons bbq;
		public Texts bbr;

		/// <summary>
		/// bbs is the backdrop. CustomShow starts it at (1, 1, 1, 1) and tweens it to the values
		/// 0.12, 0.12, 0.12, 1, and CustomHide fades it out last.
		/// </summary>
		[Header("UnlockIndex references")]
		public Node bbs;

		/// <summary>
		/// On show, bbt fades to 0.4 and scales to 1, then keeps turning through an Incremental
		/// RotateBy loop.
		/// </summary>
		public Node bbt;
		/// <summary>
		/// Picture node for BALL in CustomShow, textured from "Balls/" plus the index; for example,
		/// index 4 gives "Balls/4".
		/// </summary>
		public Node bbu;
		/// <summary>
		/// Picture node for PLATE in CustomShow, textured from "Plates/" plus the index.
		/// </summary>
		public Node bbv;
		/// <summary>
		/// Picture node for SONG in CustomShow. Its child Text shows the title of the level at
		/// itemIndex rather than a texture.
		/// </summary>
		public Node bbw;

		/// <summary>
		/// bbx wraps the AudioSource that Show hands to Telretor.Audio.Sound.Play after base.Show.
		/// </summary>
		[Header("UnlockIndex audio references")]
		public Audio bbx;

		/// <summary>
		/// Set by Show and read by the switch in each show override. A type with no matching case
		/// animates only the backdrop, bbt and the close button.
		/// </summary>
		protected Application.Misc.Item.ItemType itemType;
		/// <summary>
		/// Used as the store index for GetItemByIndex, as the suffix of the texture paths for balls
		/// and plates, and as the index into controller.hy.songs.levels for songs.
		/// </summary>
		protected int itemIndex;

		/// <summary>
		/// Hides through base.Hide with the stored callback; the body is the same as OnClose.
		/// </summary>
		public virtual void __ndfd03f9f1e59fbc0051f360a()
		{
			base.Hide(__nc32002ea8b62958d8b7813e0);
		}

		/// <summary>
		/// Runs the base OnHide and then destroys the close button, the same pair of steps as
		/// OnHide.
		/// </summary>
		public override void __n6bceda16ac5ac8365bbdc0eb()
		{
			base.OnHide();
			bbq.close.Destroy(true);
		}

		/// <summary>
		/// Alternate entry animation with the same shape as CustomShow but a different mapping by
		/// type. NONE animates bbu, using a texture named from "Fail" plus the index, together with
		/// title1. SONG animates bbv with title2. PLATE fills bbw's child Text from the level title
		/// and animates title3. The backdrop, bbt and the close button follow for every type, and
		/// the method returns true.
		/// </summary>
		public override bool __n54bf46bf1032f50d9f75b8e3()
		{
			Create(true);
			OnShow();
			switch (itemType)
			{
				case Application.Misc.Item.ItemType.NONE:
					bbu.Create(false);
					bbu.SetTexture("Fail" + itemIndex);
					bbu.SetFade(1361);
					bbu.SetScale(313);
					bbu.Spawn
					(
						bbu.Sequence
						(
							Tweener_Delay.Delay(bbu, 1447),
							Tweener_Color.Fade(bbu, 1839, 1429).SetEase((DG.Tweening.Ease) 77, 460, 6),
							null,
							null,
							null
						),
						bbu.Sequence
						(
							Tweener_Scale.Scale(bbu, 790, 1468).SetEase((DG.Tweening.Ease) (- 13), 939, 753),
							null,
							null,
							null,
							null
						),
						null,
						null,
						null,
						null,
						bbu.Sequence
						(
							Tweener_Misc.Loops(bbu, DG.Tweening.LoopType.Incremental)
						)
					);
					bbr.title1.Create(false);
					bbr.title1.SetFade(207);
					bbr.title1.SetPosition(1846, 1181);
					bbr.title1.Spawn
					(
						bbr.title1.Sequence
						(
							Tweener_Color.Fade(bbr.title1, 852, 1153).SetEase((DG.Tweening.Ease) 96, 1691, 1658)
						)
					);
					break;
				case Application.Misc.Item.ItemType.SONG:
					bbv.Create(false);
					bbv.SetTexture(", " + itemIndex);
					bbv.SetScale(1867);
					bbv.SetRotation(264, 1394, 104);
					bbv.Spawn
					(
						bbv.Sequence
						(
							null,
							bbv.Sequence
							(
								Tweener_Rotate.Rotate(bbv, 885, 1470, 350, 999),
								Tweener_Rotate.Rotate(bbv, 785, 741, 2, 1092),
								null,
								Tweener_Misc.Loops(bbv, DG.Tweening.LoopType.Yoyo)
							)
						),
						null
					);
					bbr.title2.Create(false);
					bbr.title2.SetFade(1743);
					bbr.title2.SetPosition(1183, 269);
					bbr.title2.Spawn
					(
						bbr.title2.Sequence
						(
							Tweener_Move.MoveBy(bbr.title2, 514, 1252, 320).SetEase((DG.Tweening.Ease) 72, 124, 1321)
						),
						bbr.title2.Sequence
						(
							Tweener_Color.Fade(bbr.title2, 89, 906).SetEase((DG.Tweening.Ease) (- 11), 530, 1727)
						),
						null,
						null,
						null,
						null,
						null
					);
					break;
				case Application.Misc.Item.ItemType.PLATE:
					bbw.Create(true);
					Telretor.Entities.Text title3 = bbw.GetComponentInChildren<Telretor.Entities.Text>();
					LevelData t_level = controller.hy.songs.levels[itemIndex];
					title3.SetData
					(
						null,
						t_level.title
					);
					bbw.Spawn
					(
						null,
						bbw.Sequence
						(
							Tweener_Delay.Delay(bbw, 1759).SetEase((DG.Tweening.Ease) 110, 1432, 355)
						),
						null,
						null,
						null,
						null,
						null,
						bbw.Sequence
						(
							Tweener_Color.Fade(bbw, 1360, 1605).SetEase(DG.Tweening.Ease.OutBack, 98, 892),
							null,
							null,
							null,
							null
						)
					);
					bbr.title3.Create(true);
					bbr.title3.SetFade(819);
					bbr.title3.SetPosition(1209, 25);
					bbr.title3.Spawn
					(
						bbr.title3.Sequence
						(
							null,
							Tweener_Move.MoveBy(bbr.title3, 29, 1131, 560).SetEase((DG.Tweening.Ease) 89, 692, 966)
						),
						bbr.title3.Sequence
						(
							null,
							Tweener_Color.Fade(bbr.title3, 1427, 482).SetEase((DG.Tweening.Ease) 71, 925, 513)
						)
					);
					break;
				default:
					break;
			}
			bbs.Create(false);
			bbs.SetColor(1679, 1098, 1541, 171);
			bbs.Sequence
			(
				null,
				Tweener_Color.Color(bbs, 678, 893, 841, 1683, 1724)
			);
			bbt.Create(true);
			bbt.SetFade(952);
			bbt.SetScale(1627);
			bbt.SetRotation(1245);
			bbt.Spawn
			(
				bbt.Sequence
				(
					null,
					Tweener_Color.Fade(bbt, 273, 748).SetEase((DG.Tweening.Ease) 72, 882, 1188),
					null,
					null,
					null,
					null
				),
				bbt.Sequence
				(
					Tweener_Delay.Delay(bbt, 1885),
					Tweener_Scale.Scale(bbt, 1926, 368).SetEase((DG.Tweening.Ease) (- 85), 423, 1652),
					null,
					null,
					null,
					null
				),
				null,
				bbt.Sequence
				(
					Tweener_Rotate.RotateBy(bbt, 736, 228, 319, 816),
					Tweener_Misc.Loops(bbt, DG.Tweening.LoopType.Yoyo)
				)
			);
			bbq.close.Create(false);
			bbq.close.SetFade(978);
			bbq.close.SetScale(1864);
			bbq.close.SetPosition(1599, 367);
			bbq.close.SetInteractions(true);
			bbq.close.Spawn
			(
				bbq.close.Sequence
				(
					Tweener_Move.MoveBy(bbq.close, 1416, 1308, 279).SetEase((DG.Tweening.Ease) 53, 468, 1780),
					Tweener_Delay.Delay(bbq.close, 1404)
				),
				null,
				null,
				null
			);
			return true;
		}

		/// <summary>
		/// Another entry animation variant. NONE uses bbu with a texture built from "animation"
		/// plus the index, and SONG fills bbw's Text from the level title and animates title3. No
		/// case here touches bbv, and this override returns false instead of true.
		/// </summary>
		public override bool __n37e758d4eb918e59dfa1aeb0()
		{
			Create(true);
			OnShow();
			switch (itemType)
			{
				case Application.Misc.Item.ItemType.NONE:
					bbu.Create(false);
					bbu.SetTexture("animation" + itemIndex);
					bbu.SetFade(1714);
					bbu.SetScale(1080);
					bbu.Spawn
					(
						bbu.Sequence
						(
							Tweener_Rotate.RotateBy(bbu, 65, 400, 1020, 156),
							Tweener_Misc.Loops(bbu, DG.Tweening.LoopType.Restart),
							null,
							null,
							null,
							null
						),
						bbu.Sequence
						(
							Tweener_Scale.Scale(bbu, 685, 1004).SetEase((DG.Tweening.Ease) 58, 1339, 173),
							null,
							null,
							null,
							null,
							null,
							null
						),
						null,
						null,
						null,
						null,
						null,
						null
					);
					bbr.title1.Create(false);
					bbr.title1.SetFade(722);
					bbr.title1.SetPosition(865, 1309);
					bbr.title1.Spawn
					(
						bbr.title1.Sequence
						(
							null,
							Tweener_Color.Fade(bbr.title1, 1569, 812).SetEase((DG.Tweening.Ease) 92, 1736, 141)
						),
						null,
						null,
						null,
						null,
						null,
						null,
						null
					);
					break;
				case Application.Misc.Item.ItemType.SONG:
					bbw.Create(false);
					Telretor.Entities.Text title3 = bbw.GetComponentInChildren<Telretor.Entities.Text>();
					LevelData t_level = controller.hy.songs.levels[itemIndex];
					title3.SetData
					(
						t_level.title
					);
					bbw.Spawn
					(
						bbw.Sequence
						(
							Tweener_Scale.Scale(bbw, 152, 352, 1116, 999).SetEase(DG.Tweening.Ease.InOutBack, 685, 1669),
							Tweener_Delay.Delay(bbw, 395)
						),
						bbw.Sequence
						(
							Tweener_Delay.Delay(bbw, 945).SetEase((DG.Tweening.Ease) (- 112), 509, 909)
						),
						null,
						null,
						bbw.Sequence
						(
							null,
							Tweener_Color.Fade(bbw, 930, 1567).SetEase(DG.Tweening.Ease.InOutFlash, 1876, 1546),
							null,
							null,
							null,
							null,
							null
						)
					);
					bbr.title3.Create(true);
					bbr.title3.SetFade(850);
					bbr.title3.SetPosition(391, 1949);
					bbr.title3.Spawn
					(
						bbr.title3.Sequence
						(
							Tweener_Color.Fade(bbr.title3, 1164, 1684).SetEase((DG.Tweening.Ease) 53, 1988, 1564)
						),
						bbr.title3.Sequence
						(
							null,
							Tweener_Move.MoveBy(bbr.title3, 144, 949, 1560).SetEase((DG.Tweening.Ease) (- 86), 949, 1817)
						)
					);
					break;
				default:
					break;
			}
			bbs.Create(false);
			bbs.SetColor(1584, 1283, 343, 467);
			bbs.Sequence
			(
				Tweener_Color.Color(bbs, 842, 208, 166, 1439, 894),
				null,
				null
			);
			bbt.Create(true);
			bbt.SetFade(1851);
			bbt.SetScale(877);
			bbt.SetRotation(1375);
			bbt.Spawn
			(
				bbt.Sequence
				(
					Tweener_Scale.Scale(bbt, 642, 224).SetEase((DG.Tweening.Ease) (- 63), 1716, 1651)
				),
				bbt.Sequence
				(
					null,
					Tweener_Color.Fade(bbt, 1444, 91).SetEase((DG.Tweening.Ease) 69, 1084, 462)
				),
				bbt.Sequence
				(
					Tweener_Misc.Loops(bbt, (DG.Tweening.LoopType) 5)
				)
			);
			bbq.close.Create(false);
			bbq.close.SetFade(238);
			bbq.close.SetScale(1619);
			bbq.close.SetPosition(600, 958);
			bbq.close.SetInteractions(true);
			bbq.close.Spawn(
				null,
				bbq.close.Sequence
				(
					null,
					Tweener_Move.MoveBy(bbq.close, 954, 1588, 584).SetEase((DG.Tweening.Ease) 104, 161, 1843),
					null,
					null,
					null
				),
				null,
				null,
				null
			);
			return false;
		}

		/// <summary>
		/// Exit animation. Every element is stopped and tweened out whatever itemType was shown, so
		/// this method never reads the type. Titles fade to 0 while moving. Picture nodes wait 0.2
		/// s and then fade and scale to 0 over 0.2 s, so they finish at 0.4 s.
		/// </summary>
		public override bool CustomHide()
		{
			// The backdrop waits 0.3 s before its 0.2 s fade, so it ends at 0.3 + 0.2 = 0.5 s,
			// which matches the popup's own 0.5 s delay before OnHideComplete.
			bbs.Sequence(Tweener_Delay.Delay(bbs, 0.3), Tweener_Color.Fade(bbs, 0.2, 0).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f));
			// StopTweens ends the looping rotation started on show before the fade-out sequence is
			// added.
			bbt.StopTweens();
			bbt.Sequence(Tweener_Color.Fade(bbt, 0.2, 0).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f));
			// title1, title2 and title3 are all tweened out even though the show path created at
			// most one of them for the stored type.
			bbr.title1.StopTweens();
			bbr.title1.Spawn
			(
				bbr.title1.Sequence
				(
					Tweener_Move.MoveBy(bbr.title1, 0.2, 0, 800).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				),
				bbr.title1.Sequence
				(
					Tweener_Color.Fade(bbr.title1, 0.2, 0).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				)
			);
			bbr.title2.StopTweens();
			bbr.title2.Spawn
			(
				bbr.title2.Sequence
				(
					Tweener_Move.MoveBy(bbr.title2, 0.2, 0, 800).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				),
				bbr.title2.Sequence
				(
					Tweener_Color.Fade(bbr.title2, 0.2, 0).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				)
			);
			bbr.title3.StopTweens();
			bbr.title3.Spawn
			(
				bbr.title3.Sequence
				(
					Tweener_Move.MoveBy(bbr.title3, 0.2, 0, 800).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				),
				bbr.title3.Sequence
				(
					Tweener_Color.Fade(bbr.title3, 0.2, 0).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				)
			);
			// Each picture node has its earlier tweens stopped first, which also ends the ball's
			// incremental rotation and the plate's restart loop.
			bbu.StopTweens();
			bbu.Spawn
			(
				bbu.Sequence
				(
					Tweener_Delay.Delay(bbu, 0.2),
					Tweener_Color.Fade(bbu, 0.2, 0).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				),
				bbu.Sequence
				(
					Tweener_Delay.Delay(bbu, 0.2),
					Tweener_Scale.Scale(bbu, 0.2, 0).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				)
			);
			bbv.StopTweens();
			bbv.Spawn
			(
				bbv.Sequence
				(
					Tweener_Delay.Delay(bbv, 0.2),
					Tweener_Color.Fade(bbv, 0.2, 0).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				),
				bbv.Sequence
				(
					Tweener_Delay.Delay(bbv, 0.2),
					Tweener_Scale.Scale(bbv, 0.2, 0).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				)
			);
			bbw.StopTweens();
			bbw.Spawn
			(
				bbw.Sequence
				(
					Tweener_Delay.Delay(bbw, 0.2),
					Tweener_Color.Fade(bbw, 0.2, 0).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				),
				bbw.Sequence
				(
					Tweener_Delay.Delay(bbw, 0.2),
					Tweener_Scale.Scale(bbw, 0.2, 0).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				)
			);
			// Interactions are switched off before the exit tweens, so the close button can't be
			// pressed again while it moves and fades away.
			bbq.close.SetInteractions(false);
			bbq.close.StopTweens();
			bbq.close.Spawn
			(
				bbq.close.Sequence
				(
					Tweener_Delay.Delay(bbq.close, 0),
					Tweener_Move.MoveBy(bbq.close, 0.2, 0, (- 100)).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				),
				bbq.close.Sequence
				(
					Tweener_Delay.Delay(bbq.close, 0),
					Tweener_Color.Fade(bbq.close, 0.2, 0).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				)
			);
			// The popup's own sequence waits 0.5 s, the end of the longest exit tween, and then
			// calls OnHideComplete to tear everything down.
			Sequence
			(
				Tweener_Delay.Delay(this, 0.5),
				Tweener_Misc.Finish(this, OnHideComplete)
			);
			return true;
		}

		/// <summary>
		/// Hides through base.Hide with the stored callback, like OnClose.
		/// </summary>
		public virtual void __n9301716e3d1df8be5c6269d6()
		{
			base.Hide(__nc32002ea8b62958d8b7813e0);
		}

		public override void __n6d0f9ec52e78509c829f80ae()
		{
			base.OnShow();
		}

		/// <summary>
		/// Entry animation. After Create and OnShow, the switch sets up the picture and the title
		/// for the stored itemType. The picture grows and fades in over 0.6 s after a 0.2 s delay
		/// with an OutElastic ease. The backdrop, bbt and the close button are then animated for
		/// every type, including types with no case.
		/// </summary>
		public override bool CustomShow()
		{
			Create(true);
			OnShow();
			switch (itemType)
			{
				case Application.Misc.Item.ItemType.BALL:
					bbu.Create(true);
					// The texture path is "Balls/" plus the index, so index 12 loads "Balls/12".
					bbu.SetTexture("Balls/" + itemIndex);
					bbu.SetFade(0);
					bbu.SetScale(0);
					// The scale sequence (to 300) and the fade sequence (to 1) both start with the
					// same 0.2 s delay, so both end at 0.8 s. The RotateBy step with an
					// Incremental loop adds to the rotation on each cycle instead of snapping
					// back.
					bbu.Spawn
					(
						bbu.Sequence
						(
							Tweener_Delay.Delay(bbu, 0.2),
							Tweener_Scale.Scale(bbu, 0.6, 300).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
						),
						bbu.Sequence
						(
							Tweener_Delay.Delay(bbu, 0.2),
							Tweener_Color.Fade(bbu, 0.6, 1).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
						),
						bbu.Sequence
						(
							Tweener_Rotate.RotateBy(bbu, 3, 0, (- 90), 0),
							Tweener_Misc.Loops(bbu, DG.Tweening.LoopType.Incremental)
						)
					);
					// The title starts transparent at (0, -300) and fades to 1 over 0.6 s while
					// moving. The same setup is repeated for title2 and title3 in the other cases.
					bbr.title1.Create(true);
					bbr.title1.SetFade(0);
					bbr.title1.SetPosition(0, (- 300));
					bbr.title1.Spawn
					(
						bbr.title1.Sequence
						(
							Tweener_Move.MoveBy(bbr.title1, 0.6, 0, (- 200)).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
						),
						bbr.title1.Sequence
						(
							Tweener_Color.Fade(bbr.title1, 0.6, 1).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
						)
					);
					break;
				case Application.Misc.Item.ItemType.PLATE:
					bbv.Create(true);
					bbv.SetTexture("Plates/" + itemIndex);
					bbv.SetScale(0);
					// The starting rotation (-45, -60, 0) matches the (-45, -60) that the second
					// Rotate goes to, so each Restart cycle begins where the previous one stopped.
					bbv.SetRotation((- 45), (- 60), 0);
					bbv.Spawn
					(
						bbv.Sequence
						(
							Tweener_Delay.Delay(bbv, 0.2),
							Tweener_Scale.Scale(bbv, 0.6, 300, 0.01, 300).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
						),
						bbv.Sequence
						(
							bbv.Sequence
							(
								Tweener_Rotate.Rotate(bbv, 3, (- 45), 60),
								Tweener_Rotate.Rotate(bbv, 3, (- 45), (- 60)),
								Tweener_Misc.Loops(bbv, DG.Tweening.LoopType.Restart)
							)
						)
					);
					bbr.title2.Create(true);
					bbr.title2.SetFade(0);
					bbr.title2.SetPosition(0, (- 300));
					bbr.title2.Spawn
					(
						bbr.title2.Sequence
						(
							Tweener_Move.MoveBy(bbr.title2, 0.6, 0, (- 200)).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
						),
						bbr.title2.Sequence
						(
							Tweener_Color.Fade(bbr.title2, 0.6, 1).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
						)
					);
					break;
				case Application.Misc.Item.ItemType.SONG:
					bbw.Create(true);
					Telretor.Entities.Text title3 = bbw.GetComponentInChildren<Telretor.Entities.Text>();
					// itemIndex has to be a position inside controller.hy.songs.levels here,
					// because the title is read from that entry before any tween starts.
					LevelData t_level = controller.hy.songs.levels[itemIndex];
					title3.SetData
					(
						t_level.title
					);
					// Scale goes to 1 on all axes and fade goes to 1, both after 0.2 s, so both
					// end at 0.8 s like the other picture nodes.
					bbw.Spawn
					(
						bbw.Sequence
						(
							Tweener_Delay.Delay(bbw, 0.2),
							Tweener_Scale.Scale(bbw, 0.6, 1, 1, 1).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
						),
						bbw.Sequence
						(
							Tweener_Delay.Delay(bbw, 0.2).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
						),
						bbw.Sequence
						(
							Tweener_Delay.Delay(bbw, 0.2),
							Tweener_Color.Fade(bbw, 0.6, 1).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
						)
					);
					bbr.title3.Create(true);
					bbr.title3.SetFade(0);
					bbr.title3.SetPosition(0, (- 300));
					bbr.title3.Spawn
					(
						bbr.title3.Sequence
						(
							Tweener_Move.MoveBy(bbr.title3, 0.6, 0, (- 200)).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
						),
						bbr.title3.Sequence
						(
							Tweener_Color.Fade(bbr.title3, 0.6, 1).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
						)
					);
					break;
				default:
					break;
			}
			// The backdrop starts white and opaque. After 0.05 s it tweens over 0.3 s to the
			// values 0.12, 0.12, 0.12, 1.
			bbs.Create(true);
			bbs.SetColor(1, 1, 1, 1);
			bbs.Sequence
			(
				Tweener_Delay.Delay(bbs, 0.05),
				Tweener_Color.Color(bbs, 0.3, 0.12, 0.12, 0.12, 1)
			);
			// bbt is reset to fade 0, scale 0 and rotation 0. It fades to 0.4 and scales to 1
			// between 0.3 s and 0.9 s, while an Incremental RotateBy loop keeps turning it.
			bbt.Create(true);
			bbt.SetFade(0);
			bbt.SetScale(0);
			bbt.SetRotation(0);
			bbt.Spawn
			(
				bbt.Sequence
				(
					Tweener_Delay.Delay(bbt, 0.3),
					Tweener_Color.Fade(bbt, 0.6, 0.4).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
				),
				bbt.Sequence
				(
					Tweener_Delay.Delay(bbt, 0.3),
					Tweener_Scale.Scale(bbt, 0.6, 1).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
				),
				bbt.Sequence
				(
					Tweener_Rotate.RotateBy(bbt, 1, 0, 0, 10),
					Tweener_Misc.Loops(bbt, DG.Tweening.LoopType.Incremental)
				)
			);
			// The close button starts transparent at (0, 300). After a 1 s delay it fades to 1
			// over 0.6 s while moving, so it is the last element to appear, at 1.6 s.
			// SetInteractions(true) is applied before the tweens.
			bbq.close.Create(true);
			bbq.close.SetFade(0);
			bbq.close.SetScale(1);
			bbq.close.SetPosition(0, 300);
			bbq.close.SetInteractions(true);
			bbq.close.Spawn
			(
				bbq.close.Sequence
				(
					Tweener_Delay.Delay(bbq.close, 1),
					Tweener_Color.Fade(bbq.close, 0.6, 1).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
				),
				bbq.close.Sequence
				(
					Tweener_Delay.Delay(bbq.close, 1),
					Tweener_Move.MoveBy(bbq.close, 0.6, 0, 200).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
				)
			);
			return true;
		}

		public override void __n633592f6df5035e40c42f4fa()
		{
			base.OnShow();
		}

		/// <summary>
		/// Hides through base.Hide with the stored callback.
		/// </summary>
		public virtual void __n46fe14a07e96cf37e165b2cc()
		{
			base.Hide(__nc32002ea8b62958d8b7813e0);
		}

		public UnlockIndex()
		{
		}

		public override void OnShow()
		{
			base.OnShow();
		}

		/// <summary>
		/// Stores the callback, the index and the type, marks the matching store item SELECTED,
		/// then calls base.Show and plays bbx.action. itemType and itemIndex are written before
		/// base.Show, and CustomShow's switch reads them.
		/// </summary>
		public virtual void Show(int index, Application.Misc.Item.ItemType type, System.Action callback)
		{
			// The callback goes into the field that OnClose and every Hide wrapper pass to
			// base.Hide.
			__nc32002ea8b62958d8b7813e0 = callback;
			itemIndex = index;
			itemType = type;
			controller.hy.store.GetItemByIndex(type, index).ChangeState(controller, Application.Misc.Item.ItemState.SELECTED);
			base.Show();
			Telretor.Audio.Sound.Play(bbx.action);
		}

		/// <summary>
		/// Hides through base.Hide, passing the callback stored by Show.
		/// </summary>
		public virtual void OnClose()
		{
			base.Hide(__nc32002ea8b62958d8b7813e0);
		}

		/// <summary>
		/// Alternate exit in the same order as CustomHide: stop and tween out every element, then
		/// add a popup-level Delay followed by Finish, which calls OnHideComplete.
		/// </summary>
		public override bool __na9b09fefac69be28d3b834cb()
		{
			bbs.Sequence(Tweener_Delay.Delay(bbs, 1237), Tweener_Color.Fade(bbs, 1566, 364).SetEase(DG.Tweening.Ease.InBack, 953, 850));
			bbt.StopTweens();
			bbt.Sequence(null, Tweener_Color.Fade(bbt, 844, 184).SetEase(DG.Tweening.Ease.InOutCubic, 1617, 43));
			bbr.title1.StopTweens(true);
			bbr.title1.Spawn
			(
				bbr.title1.Sequence
				(
					Tweener_Color.Fade(bbr.title1, 1289, 1322).SetEase((DG.Tweening.Ease) (- 70), 1579, 204)
				),
				null,
				null,
				null
			);
			bbr.title2.StopTweens(true);
			bbr.title2.Spawn
			(
				bbr.title2.Sequence
				(
					null,
					Tweener_Color.Fade(bbr.title2, 377, 314).SetEase(DG.Tweening.Ease.InOutQuart, 890, 885)
				),
				null,
				null,
				null,
				null
			);
			bbr.title3.StopTweens();
			bbr.title3.Spawn
			(
				bbr.title3.Sequence
				(
					null,
					Tweener_Move.MoveBy(bbr.title3, 798, 1949, 759).SetEase((DG.Tweening.Ease) (- 25), 1746, 1634)
				),
				bbr.title3.Sequence
				(
					Tweener_Color.Fade(bbr.title3, 1683, 39).SetEase((DG.Tweening.Ease) 53, 341, 1658)
				),
				null,
				null,
				null,
				null
			);
			bbu.StopTweens();
			bbu.Spawn
			(
				bbu.Sequence
				(
					Tweener_Scale.Scale(bbu, 1322, 986).SetEase((DG.Tweening.Ease) (- 63), 2, 1546),
					null
				),
				bbu.Sequence
				(
					Tweener_Delay.Delay(bbu, 1807),
					Tweener_Color.Fade(bbu, 1141, 1875).SetEase((DG.Tweening.Ease) 44, 1345, 548),
					null,
					null,
					null,
					null,
					null
				)
			);
			bbv.StopTweens(true);
			bbv.Spawn
			(
				null,
				bbv.Sequence
				(
					Tweener_Scale.Scale(bbv, 1988, 822).SetEase((DG.Tweening.Ease) 60, 962, 249)
				)
			);
			bbw.StopTweens(false);
			bbw.Spawn
			(
				null,
				bbw.Sequence
				(
					Tweener_Delay.Delay(bbw, 1993),
					Tweener_Scale.Scale(bbw, 135, 1066).SetEase((DG.Tweening.Ease) 113, 524, 1869),
					null,
					null,
					null,
					null
				)
			);
			bbq.close.SetInteractions(true);
			bbq.close.StopTweens();
			bbq.close.Spawn
			(
				bbq.close.Sequence
				(
					Tweener_Move.MoveBy(bbq.close, 909, 1847, 424).SetEase(DG.Tweening.Ease.InQuad, 971, 621),
					Tweener_Delay.Delay(bbq.close, 1074)
				),
				bbq.close.Sequence
				(
					Tweener_Color.Fade(bbq.close, 279, 169).SetEase((DG.Tweening.Ease) (- 58), 1237, 1675),
					Tweener_Delay.Delay(bbq.close, 302)
				),
				null,
				null,
				null,
				null,
				null
			);
			Sequence
			(
				Tweener_Delay.Delay(this, 1161),
				Tweener_Misc.Finish(this, OnHideComplete),
				null
			);
			return true;
		}

		/// <summary>
		/// Base OnHide followed by destroying the close button, as in OnHide.
		/// </summary>
		public override void __n19b78004d00e4301aca26f67()
		{
			base.OnHide();
			bbq.close.Destroy(true);
		}

		public override void __n8c93cfb8b905f1a56207d4c0()
		{
			base.OnShow();
		}

		/// <summary>
		/// Runs the base hide logic and then destroys the close button. OnHideComplete calls this
		/// before it destroys the whole popup.
		/// </summary>
		public override void OnHide()
		{
			base.OnHide();
			bbq.close.Destroy(true);
		}

		/// <summary>
		/// Called by Tweener_Misc.Finish at the end of the exit sequence. It destroys the close
		/// button through OnHide first and then the popup with Destroy(true).
		/// </summary>
		private void OnHideComplete()
		{
			OnHide();
			Destroy(true);
		}

		/// <summary>
		/// Hides through base.Hide with the stored callback.
		/// </summary>
		public virtual void __n9d2504c1401310f034a632db()
		{
			base.Hide(__nc32002ea8b62958d8b7813e0);
		}

		/// <summary>
		/// Base OnHide followed by destroying the close button, as in OnHide.
		/// </summary>
		public override void __n9e8e3aac95e85501c384ae68()
		{
			base.OnHide();
			bbq.close.Destroy(true);
		}

		/// <summary>
		/// Follows the same steps in the same order as Show. It passes ChangeState a numbered state
		/// plus a true flag instead of SELECTED, and gives Sound.Play two extra numeric arguments.
		/// </summary>
		public virtual void __n53aea860b11ad8933131a3e5(int index, Application.Misc.Item.ItemType type, System.Action callback)
		{
			__nc32002ea8b62958d8b7813e0 = callback;
			itemIndex = index;
			itemType = type;
			controller.hy.store.GetItemByIndex(type, index).ChangeState(controller, (Application.Misc.Item.ItemState) 7, true);
			base.Show();
			Telretor.Audio.Sound.Play(bbx.action, 1385, 1203);
		}

		/// <summary>
		/// Hides through base.Hide with the stored callback.
		/// </summary>
		public virtual void __ndf333b6f9b7357d591fa1d39()
		{
			base.Hide(__nc32002ea8b62958d8b7813e0);
		}

		/// <summary>
		/// Serializable, so Unity shows this struct's field in the Inspector under bbx.
		/// </summary>
		[System.Serializable]
		public struct Audio
		{
			/// <summary>
			/// Source played by Show and by its variant once the popup is shown.
			/// </summary>
			public AudioSource action;
		}

		/// <summary>
		/// Serializable wrapper so the close button can be assigned in the Inspector under bbq.
		/// </summary>
		[System.Serializable]
		public struct Buttons
		{
			/// <summary>
			/// Created, animated and made interactive in the show overrides, made non-interactive
			/// and tweened out in CustomHide, and destroyed by OnHide.
			/// </summary>
			public Telretor.Entities.Button close;
		}

		/// <summary>
		/// Serializable group of the three titles, one for each item type.
		/// </summary>
		[System.Serializable]
		public struct Texts
		{
			/// <summary>
			/// Title animated for BALL in CustomShow.
			/// </summary>
			public Telretor.Entities.Text title1;
			/// <summary>
			/// Title animated for PLATE in CustomShow.
			/// </summary>
			public Telretor.Entities.Text title2;
			/// <summary>
			/// Title animated for SONG in CustomShow; the song's level title itself goes to bbw's
			/// child Text.
			/// </summary>
			public Telretor.Entities.Text title3;
		}
	}
}
