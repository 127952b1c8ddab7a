// The maker's framework: screens and popups. Show and Hide let the class animate itself (CustomShow/CustomHide
// return true) or show and hide it at once; the class signals the end of its show with OnShow and the end of its
// hide with OnHide, and the callback given to Show or Hide runs then.
using System;

namespace Telretor.Interface
{
	/// <summary>
	/// What screens and popups share: showing and hiding.
	/// </summary>
	public partial class Window : Node
	{
		Action showCallback;
		Action hideCallback;

		/// <summary>
		/// Shows the window. CustomShow returns true when the class shows itself (Create, OnShow, its
		/// animation); otherwise it is created and OnShow runs at once. The callback runs with OnShow.
		/// </summary>
		public virtual void Show(Action callback = null)
		{
			showCallback = callback;
			if (!CustomShow())
			{
				Create(true);
				OnShow();
			}
		}

		/// <summary>
		/// Hides the window. CustomHide returns true when the class hides itself (its animation, then Destroy
		/// and OnHide); otherwise it is destroyed and OnHide runs at once. The callback runs with OnHide.
		/// </summary>
		public override void Hide(Action callback = null)
		{
			hideCallback = callback;
			if (!CustomHide())
			{
				Destroy(true);
				OnHide();
			}
		}

		public virtual bool CustomShow()
		{
			return false;
		}

		public virtual bool CustomHide()
		{
			return false;
		}

		/// <summary>
		/// The show is complete: runs the callback given to Show.
		/// </summary>
		public virtual void OnShow()
		{
			Action callback = showCallback;
			showCallback = null;
			if (callback != null)
			{
				callback();
			}
		}

		/// <summary>
		/// The hide is complete: runs the callback given to Hide.
		/// </summary>
		public virtual void OnHide()
		{
			Action callback = hideCallback;
			hideCallback = null;
			if (callback != null)
			{
				callback();
			}
		}
	}
}

namespace Telretor.Screens
{
	public partial class Screen : Telretor.Interface.Window
	{
	}
}

namespace Telretor.Popups
{
	public partial class Popup : Telretor.Interface.Window
	{
		/// <summary>
		/// The close callbacks popups keep until they hide.
		/// </summary>
		protected Action onCloseCallback;
		protected Action __nc32002ea8b62958d8b7813e0;

		private protected override void RunSetUpHooks()
		{
			base.RunSetUpHooks();
			Setup();
		}

		protected virtual void Setup()
		{
		}
	}
}
