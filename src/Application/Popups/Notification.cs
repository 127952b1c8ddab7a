using UnityEngine;
using DG.Tweening;

namespace Telretor.Application.Popups
{
	/// <summary>
	/// A short banner over the game (new best, new colours, mission done, endless mode): it fades
	/// and scales in, stays for a moment and hides itself. Its content is set up in the scene.
	/// </summary>
	public class Notification : Popup
	{
		[Header("Notification settings")]
		public float duration = 1.5f;

		public override bool CustomShow()
		{
			base.Create(true);
			this.OnShow();
			this.SetFade(0f);
			this.SetScale(0.8f);
			this.Spawn(
				this.Sequence(this.Fade(0.2f, 1f)),
				this.Sequence(this.Scale(0.3f, 1f).SetEase(Ease.OutBack)));
			// The banner leaves by itself once it has been read.
			this.Sequence(this.Delay(0.3f + duration), this.Finish(() => HideAfterShow()));
			return true;
		}

		private void HideAfterShow()
		{
			base.Hide(null);
		}

		/// <summary>
		/// The hide may come before the banner has left by itself; its waiting sequence stops then.
		/// </summary>
		public override bool CustomHide()
		{
			this.StopTweens(false);
			this.Sequence(this.Fade(0.2f, 0f), this.Finish(() => OnHideFinished()));
			return true;
		}

		private void OnHideFinished()
		{
			base.Destroy(true);
			this.OnHide();
		}
	}
}
