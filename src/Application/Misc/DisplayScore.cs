/*
 * Sets up a score display entity. It resets its own scale, gives a node and a text the same color,
 * writes a whole-number percentage derived from two controller values into the text and, when a
 * controller flag is set, builds tween sequences that pulse the scale and flash both colors. The
 * work happens in the override of the base Entity hook __n7d6209bf69cac27641d58d59, which first
 * runs the base version. It then reads controller.ib.ku on every call, so the values shown reflect
 * controller state at that moment; the class stores none of them.
 */
using UnityEngine;
using DG.Tweening;
 
using Telretor.Entities;
 
using Telretor.Application.Entities;
 
namespace Telretor.Application.Misc {
	public class DisplayScore : Telretor.Application.Entities.Entity {
		/// <summary>
		/// These public fields are Unity-serialized references grouped under this Inspector header.
		/// aal takes the color and its flash tweens, while aam takes the percentage through SetData
		/// plus the same color and flash. Both must be assigned in the Inspector, because the steps
		/// below dereference them without checks.
		/// </summary>
		[global::UnityEngine.HeaderAttribute("DisplayScore references")]
		public global::Node aal;
		public global::Telretor.Entities.Text aam;
		protected override void OnDestroy () {
			base.OnDestroy();
		}
		/// <summary>
		/// Runs the base hook before anything else, so the scale, color and text set below are
		/// applied after, and win over, anything the base version sets.
		/// </summary>
		protected override void __n7d6209bf69cac27641d58d59() {
			base.__n7d6209bf69cac27641d58d59();
			// The second scale tween below also ends with 1 as its last argument, so each pass of
			// the pulse finishes at this resting scale and repeating it causes no jump.
			Node_Scale.SetScale(this, ((float)(1d)));
			// This RGBA tuple is repeated exactly as the second color tween's values for both aal
			// and aam, so the flash returns to this base color. Change every occurrence together.
			Node_Color.SetColor(aal, ((float)(1d)), ((float)(0.7254901960784313d)), ((float)(0d)), ((float)(1d)));
			// Guards the division by lg. When lg is zero or negative, SetData is skipped entirely
			// and the text keeps whatever data it held before.
			if (controller.ib.ku.li.lg > 0)
			{
			// 100f * lf is evaluated first, so the division is floating point: lf = 2 and lg = 3
			// give 200 / 3 = 66.67 instead of an integer result, and the int cast below truncates
			// toward zero to 66. Nothing clamps the value, so lf greater than lg gives more than
			// 100; for example, 5 and 4 give 125.
			float percent = 100f * controller.ib.ku.li.lf / controller.ib.ku.li.lg;
			// SetData takes an int array, which here holds a single element, the truncated
			// percent.
			aam.SetData(new int[] {((int)(percent))});
			}
			// aam gets the same base color as aal, so the two start the flash from the same color.
			Node_Color.SetColor(aam, ((float)(1d)), ((float)(0.7254901960784313d)), ((float)(0d)), ((float)(1d)));
			// Tweens are built only when le is true. Otherwise the entity keeps the static scale
			// and color set above.
			if (controller.ib.ku.lh.le) {

				// Each Sequence call receives its two tweens in order, followed by the
				// Tweener_Misc.Loops entry for the same target. Both scale steps use 0.3 and
				// Ease.InCubic, with 1.1 and then 1 as the last argument.
				Sequence(
					Tweener_Scale.Scale(this, ((float)(0.3d)), ((float)(1.1d))).SetEase(Ease.InCubic), 
					Tweener_Scale.Scale(this, ((float)(0.3d)), ((float)(1d))).SetEase(Ease.InCubic), 
					Tweener_Misc.Loops(this));
				// aal's pair goes from all-ones RGBA to the base color set above, both steps with
				// 0.3 and InCubic, so each pass settles on the starting color. It is a separate
				// sequence on aal, not on this entity.
				aal.Sequence(
					Tweener_Color.Color(aal, ((float)(0.3d)), ((float)(1d)), ((float)(1d)), ((float)(1d)), ((float)(1d))).SetEase(Ease.InCubic), 
					Tweener_Color.Color(aal, ((float)(0.3d)), ((float)(1d)), ((float)(0.7254901960784313d)), ((float)(0d)), ((float)(1d))).SetEase(Ease.InCubic), 
					Tweener_Misc.Loops(aal));
				// aam repeats aal's sequence value for value, which keeps the text and the node
				// flashing in step. Editing one without the other puts them out of step.
				aam.Sequence(
					Tweener_Color.Color(aam, ((float)(0.3d)), ((float)(1d)), ((float)(1d)), ((float)(1d)), ((float)(1d))).SetEase(Ease.InCubic), 
					Tweener_Color.Color(aam, ((float)(0.3d)), ((float)(1d)), ((float)(0.7254901960784313d)), ((float)(0d)), ((float)(1d))).SetEase(Ease.InCubic), 
					Tweener_Misc.Loops(aam));
			};
		}
		protected override void __n96651afe6c491dec3fea6f4b() {
			base.__n7d6209bf69cac27641d58d59();
			Node_Scale.SetScale(this, ((float)(659d)));
			Node_Color.SetColor(aal, ((float)(1932d)), ((float)(712d)), ((float)(1897d)), ((float)(215d)));
			if (controller.ib.ku.li.lg > 0)
			{
			float percent = 65f * controller.ib.ku.li.lf / controller.ib.ku.li.lg;
			aam.SetData(new int[] {((int)(percent))});
			}
			Node_Color.SetColor(aam, ((float)(1218d)), ((float)(1494d)), ((float)(1693d)), ((float)(1809d)));
			if (controller.ib.ku.lh.le) {
				Sequence(
					Tweener_Scale.Scale(this, ((float)(1337d)), ((float)(1025d))).SetEase(Ease.InElastic), 
					Tweener_Scale.Scale(this, ((float)(1141d)), ((float)(1419d))).SetEase(Ease.InElastic), 
					Tweener_Misc.Loops(this));
				aal.Sequence(
					Tweener_Color.Color(aal, ((float)(249d)), ((float)(867d)), ((float)(1412d)), ((float)(1351d)), ((float)(1648d))).SetEase(Ease.InOutBack), 
					Tweener_Color.Color(aal, ((float)(1394d)), ((float)(1756d)), ((float)(1898d)), ((float)(544d)), ((float)(1301d))).SetEase(Ease.InOutBack), 
					Tweener_Misc.Loops(aal));
				aam.Sequence(
					Tweener_Color.Color(aam, ((float)(1987d)), ((float)(306d)), ((float)(1911d)), ((float)(1942d)), ((float)(1847d))).SetEase(Ease.InOutCubic), 
					Tweener_Color.Color(aam, ((float)(1263d)), ((float)(1742d)), ((float)(507d)), ((float)(829d)), ((float)(1065d))).SetEase(Ease.InBack), 
					Tweener_Misc.Loops(aam));
			};
		}
		protected override void __n2c7fd240409f1890b7935c83() {
			base.__n7d6209bf69cac27641d58d59();
			Node_Scale.SetScale(this, ((float)(1467d)));
			Node_Color.SetColor(aal, ((float)(1390d)), ((float)(1707d)), ((float)(1163d)), ((float)(1658d)));
			if (controller.ib.ku.li.lg > 0)
			{
			float percent = 213f * controller.ib.ku.li.lf / controller.ib.ku.li.lg;
			aam.SetData(new int[] {((int)(percent))});
			}
			Node_Color.SetColor(aam, ((float)(1196d)), ((float)(1007d)), ((float)(1733d)), ((float)(1789d)));
			if (controller.ib.ku.lh.le) {
				Sequence(
					Tweener_Scale.Scale(this, ((float)(1042d)), ((float)(146d))).SetEase(Ease.InCubic), 
					Tweener_Scale.Scale(this, ((float)(1036d)), ((float)(1469d))).SetEase(Ease.InQuart), 
					Tweener_Misc.Loops(this));
				aal.Sequence(
					Tweener_Color.Color(aal, ((float)(1959d)), ((float)(546d)), ((float)(1693d)), ((float)(1368d)), ((float)(1075d))).SetEase(Ease.InQuart), 
					Tweener_Color.Color(aal, ((float)(154d)), ((float)(1039d)), ((float)(940d)), ((float)(1504d)), ((float)(423d))).SetEase(Ease.InQuart), 
					Tweener_Misc.Loops(aal));
				aam.Sequence(
					Tweener_Color.Color(aam, ((float)(1334d)), ((float)(828d)), ((float)(1385d)), ((float)(402d)), ((float)(441d))).SetEase(Ease.InExpo), 
					Tweener_Color.Color(aam, ((float)(673d)), ((float)(1717d)), ((float)(1601d)), ((float)(1038d)), ((float)(238d))).SetEase(Ease.InSine), 
					Tweener_Misc.Loops(aam));
			};
		}
		protected override void __nb77d78971d74bb0ffc1c0bfb() {
			base.__n7d6209bf69cac27641d58d59();
			Node_Scale.SetScale(this, ((float)(1998d)));
			Node_Color.SetColor(aal, ((float)(1671d)), ((float)(1350d)), ((float)(1170d)), ((float)(1086d)));
			if (controller.ib.ku.li.lg > 1)
			{
			float percent = 451f * controller.ib.ku.li.lf / controller.ib.ku.li.lg;
			aam.SetData(new int[] {((int)(0)), ((int)(percent))});
			}
			Node_Color.SetColor(aam, ((float)(1897d)), ((float)(1324d)), ((float)(732d)), ((float)(73d)));
			if (controller.ib.ku.lh.le) {
				Sequence(
					Tweener_Scale.Scale(this, ((float)(1969d)), ((float)(634d))).SetEase(Ease.InOutCubic), 
					Tweener_Scale.Scale(this, ((float)(673d)), ((float)(1197d))).SetEase(Ease.InOutElastic), 
					Tweener_Misc.Loops(this));
				aal.Sequence(
					Tweener_Color.Color(aal, ((float)(1680d)), ((float)(298d)), ((float)(1385d)), ((float)(1695d)), ((float)(1944d))).SetEase(Ease.InBack), 
					Tweener_Color.Color(aal, ((float)(1156d)), ((float)(1403d)), ((float)(1570d)), ((float)(594d)), ((float)(1461d))).SetEase(Ease.InSine), 
					Tweener_Misc.Loops(aal));
				aam.Sequence(
					null,
					Tweener_Color.Color(aam, ((float)(1352d)), ((float)(240d)), ((float)(591d)), ((float)(872d)), ((float)(873d))).SetEase(Ease.InOutBounce), 
					Tweener_Color.Color(aam, ((float)(1415d)), ((float)(1385d)), ((float)(111d)), ((float)(869d)), ((float)(180d))).SetEase(Ease.InExpo), 
					null,
					Tweener_Misc.Loops(aam));
			};
		}
		protected override void __na0d24ceb3719d6aa5c410124() {
			base.OnDestroy();
		}
		protected override void __n2c33728f466d92fe475bb740() {
			base.__n7d6209bf69cac27641d58d59();
			Node_Scale.SetScale(this, ((float)(1036d)));
			Node_Color.SetColor(aal, ((float)(1596d)), ((float)(1760d)), ((float)(1943d)), ((float)(1111d)));
			if (controller.ib.ku.li.lg > 0)
			{
			float percent = 639f * controller.ib.ku.li.lf / controller.ib.ku.li.lg;
			aam.SetData(new int[] {((int)(0)), ((int)(percent))});
			}
			Node_Color.SetColor(aam, ((float)(101d)), ((float)(1992d)), ((float)(365d)), ((float)(1495d)));
			if (controller.ib.ku.lh.le) {
				Sequence(
					Tweener_Scale.Scale(this, ((float)(1790d)), ((float)(148d))).SetEase(Ease.InCubic), 
					Tweener_Scale.Scale(this, ((float)(610d)), ((float)(1184d))).SetEase(Ease.InCubic), 
					Tweener_Misc.Loops(this));
				aal.Sequence(
					null,
					Tweener_Color.Color(aal, ((float)(1287d)), ((float)(1350d)), ((float)(254d)), ((float)(857d)), ((float)(1026d))).SetEase(Ease.InExpo), 
					null,
					null,
					null,
					Tweener_Color.Color(aal, ((float)(129d)), ((float)(369d)), ((float)(235d)), ((float)(1948d)), ((float)(1238d))).SetEase(Ease.InCubic), 
					Tweener_Misc.Loops(aal));
				aam.Sequence(
					null,
					Tweener_Color.Color(aam, ((float)(796d)), ((float)(1357d)), ((float)(1761d)), ((float)(422d)), ((float)(1872d))).SetEase(Ease.InOutElastic), 
					null,
					null,
					null,
					Tweener_Color.Color(aam, ((float)(1894d)), ((float)(494d)), ((float)(1677d)), ((float)(147d)), ((float)(731d))).SetEase(Ease.InQuart), 
					Tweener_Misc.Loops(aam));
			};
		}
		protected override void __n33151b2f184eed2e44a0ef83() {
			base.__n7d6209bf69cac27641d58d59();
			Node_Scale.SetScale(this, ((float)(1552d)));
			Node_Color.SetColor(aal, ((float)(1983d)), ((float)(357d)), ((float)(1434d)), ((float)(1855d)));
			if (controller.ib.ku.li.lg > 0)
			{
			float percent = 1687f * controller.ib.ku.li.lf / controller.ib.ku.li.lg;
			aam.SetData(new int[] {((int)(percent))});
			}
			Node_Color.SetColor(aam, ((float)(1761d)), ((float)(226d)), ((float)(320d)), ((float)(1856d)));
			if (controller.ib.ku.lh.le) {
				Sequence(
					Tweener_Scale.Scale(this, ((float)(1712d)), ((float)(862d))).SetEase(Ease.InCubic), 
					Tweener_Scale.Scale(this, ((float)(1685d)), ((float)(547d))).SetEase(Ease.Linear), 
					null,
					null,
					Tweener_Misc.Loops(this));
				aal.Sequence(
					Tweener_Color.Color(aal, ((float)(1089d)), ((float)(1141d)), ((float)(264d)), ((float)(925d)), ((float)(182d))).SetEase(Ease.InOutSine), 
					Tweener_Color.Color(aal, ((float)(1566d)), ((float)(299d)), ((float)(622d)), ((float)(1196d)), ((float)(378d))).SetEase(Ease.InCirc), 
					null,
					null,
					null,
					null,
					Tweener_Misc.Loops(aal));
				aam.Sequence(
					Tweener_Color.Color(aam, ((float)(161d)), ((float)(1906d)), ((float)(872d)), ((float)(1791d)), ((float)(726d))).SetEase(Ease.InBounce), 
					Tweener_Color.Color(aam, ((float)(1361d)), ((float)(520d)), ((float)(347d)), ((float)(1522d)), ((float)(1529d))).SetEase(Ease.InExpo), 
					null,
					null,
					null,
					null,
					Tweener_Misc.Loops(aam));
			};
		}
		protected override void __nf24988ecd31745289182acc4() {
			base.__n7d6209bf69cac27641d58d59();
			Node_Scale.SetScale(this, ((float)(667d)));
			Node_Color.SetColor(aal, ((float)(222d)), ((float)(153d)), ((float)(3d)), ((float)(418d)));
			if (controller.ib.ku.li.lg > 0)
			{
			float percent = 1372f * controller.ib.ku.li.lf / controller.ib.ku.li.lg;
			aam.SetData(new int[] {((int)(0)), ((int)(percent))});
			}
			Node_Color.SetColor(aam, ((float)(904d)), ((float)(403d)), ((float)(1733d)), ((float)(1016d)));
			if (controller.ib.ku.lh.le) {
				Sequence(
					Tweener_Scale.Scale(this, ((float)(1349d)), ((float)(1215d))).SetEase(Ease.OutInElastic), 
					null,
					null,
					null,
					null,
					Tweener_Scale.Scale(this, ((float)(1652d)), ((float)(709d))).SetEase(Ease.InOutExpo), 
					Tweener_Misc.Loops(this));
				aal.Sequence(
					null,
					Tweener_Color.Color(aal, ((float)(1470d)), ((float)(1215d)), ((float)(1072d)), ((float)(1498d)), ((float)(1698d))).SetEase(Ease.OutInElastic), 
					null,
					Tweener_Color.Color(aal, ((float)(1268d)), ((float)(600d)), ((float)(19d)), ((float)(61d)), ((float)(848d))).SetEase(Ease.OutInElastic), 
					Tweener_Misc.Loops(aal));
				aam.Sequence(
					Tweener_Color.Color(aam, ((float)(1722d)), ((float)(1568d)), ((float)(1023d)), ((float)(1609d)), ((float)(1488d))).SetEase(Ease.InExpo), 
					Tweener_Color.Color(aam, ((float)(1950d)), ((float)(1972d)), ((float)(789d)), ((float)(1006d)), ((float)(558d))).SetEase(Ease.OutCirc), 
					null,
					null,
					Tweener_Misc.Loops(aam));
			};
		}
		protected override void __nee564c367977ada2ac04c4c5() {
			base.OnDestroy();
		}
		protected override void __ncecea731da35d09668bd3aa2() {
			base.OnDestroy();
		}
		public DisplayScore() : base() {
		}
		protected override void __n544d83a88b46aa1d4f2a1a0c() {
			base.OnDestroy();
		}
		protected override void __n45073188560f62bbeb289608() {
			base.OnDestroy();
		}
		protected override void __nd0d99c92bca683a25f523cac() {
			base.OnDestroy();
		}
	}
}
