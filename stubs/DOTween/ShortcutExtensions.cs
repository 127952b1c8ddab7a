// Stands in for DOTween's shortcut extensions (ShortcutExtensions): the DO* members the game calls on a Transform.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration)
			=> DOTween.To(() => t.localPosition.y, y => { var p = t.localPosition; p.y = y; t.localPosition = p; }, endValue, duration).SetTarget(t);

		public static int DOKill(this Component target) => DOTween.Kill(target);
		public static int DOPause(this Component target) => DOTween.Pause(target);
		public static int DOTogglePause(this Component target) => DOTween.TogglePause(target);
	}
}
