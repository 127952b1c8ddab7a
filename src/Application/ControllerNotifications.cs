/*
 * Shows notification popups one at a time, hiding the active popup before a follow-up action runs.
 * Each hide method checks active: when it is set and a flag on its Node is true, it calls
 * active.Hide with a lambda that passes the callback to one of the _v helpers. Otherwise the
 * callback runs at once. Show and the other methods that take a type pair one of these hide
 * methods with a helper that receives the notification type.
 */
using UnityEngine;
using System;
using Telretor.Application.Popups;
using Telretor.Common.Utilities;

namespace Telretor.Application
{
	public partial class ControllerNotifications : Telretor.Application.Entities.Entity
	{
		/// <summary>
		/// Notification kinds that Show and its variants pass on to the display helper.
		/// </summary>
		public enum f
		{
			NONE,
			SCORE,
			COLOR,
			MISSION,
			ENDLESS
		}

		/// <summary>
		/// Four notification popups assigned in the inspector.
		/// </summary>
		[Header("Notifications Controller references")]
		public Telretor.Application.Popups.Notification iu;

		public Telretor.Application.Popups.Notification iv;

		public Telretor.Application.Popups.Notification iw;

		public Telretor.Application.Popups.Notification ix;

		/// <summary>
		/// The popup now shown, if any; when it is null there is nothing to hide, and callbacks run
		/// at once.
		/// </summary>
		protected Telretor.Application.Popups.Notification active;

		public virtual void __nd3898fc32c93958fa8ec59e9(System.Action callback)
		{
			if (!(active == null))
			{
				if (((Node)active).__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
				{
					active.Hide(() => _va(callback));
					return;
				}
			}

			// Reached when there is no active popup or its flag is false; the callback then runs
			// before this method returns.
			callback();
		}

		public virtual void __ne1db0e3f7833e167f092f90e(System.Action callback)
		{
			if (!(active == null))
			{
				if (((Node)active).__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
				{
					active.Hide(() => _vc(callback));
					return;
				}
			}

			callback();
		}

		public virtual void __nfcb05416aa45af533407d487(System.Action callback)
		{
			if (!(active == null))
			{
				if (((Node)active).__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
				{
					active.Hide(() => _ve(callback));
					return;
				}
			}

			callback();
		}

		public virtual void __neb2d043172d263aa308ba5d9(ControllerNotifications.f type)
		{
			__n057f524168b502e2662150c2(() => _vg(type));
		}

		public virtual void __nc4aa26994905f0a077dab5f4(ControllerNotifications.f type)
		{
			__n16e57d9db6199e1bad2b1b67(() => _vi(type));
		}

		public virtual void __n933f33bf25c7cab6679ffd08(System.Action callback)
		{
			if (!(active == null))
			{
				if (((Node)active).__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
				{
					active.Hide(() => _vc(callback));
					return;
				}
			}

			callback();
		}

		public virtual void __nff5305127fb690e8637a85b6(ControllerNotifications.f type)
		{
			__n44f3b972088df0e896fffc2d(() => _vk(type));
		}

		public virtual void __n9d474036109a4bfa981438c5(ControllerNotifications.f type)
		{
			__n057f524168b502e2662150c2(() => _vm(type));
		}

		public virtual void Show(ControllerNotifications.f type)
		{
			// Hides first, then shows: _vm with the type runs only after the active popup has been
			// hidden, or at once when none is showing.
			Hide(() => _vm(type));
		}

		public virtual void __n44f3b972088df0e896fffc2d(System.Action callback)
		{
			if (!(active == null))
			{
				if (((Node)active).__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
				{
					active.Hide(() => _va(callback));
					return;
				}
			}

			callback();
		}

		public virtual void __ncd685ddd10a2e4b509ef014f(System.Action callback)
		{
			if (!(active == null))
			{
				if (((Node)active).__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
				{
					active.Hide(() => _vq(callback));
					return;
				}
			}

			callback();
		}

		public virtual void __n0ad9206f2b7ce72683e09f8f(System.Action callback)
		{
			if (!(active == null))
			{
				if (((Node)active).__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
				{
					active.Hide(() => _vc(callback));
					return;
				}
			}

			callback();
		}

		public virtual void __n07f9bad3d5897aa04f50c81c(ControllerNotifications.f type)
		{
			__nd3898fc32c93958fa8ec59e9(() => _vg(type));
		}

		public virtual void Hide(System.Action callback)
		{
			if (!(active == null))
			{
				// While a popup is hiding, the callback waits until active.Hide calls its
				// completion lambda, so callers must not assume it has already run when Hide
				// returns.
				if (((Node)active).__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
				{
					active.Hide(() => _va(callback));
					return;
				}
			}

			callback();
		}

		public virtual void __n495c8fe31e5593d4fe875074(System.Action callback)
		{
			if (!(active == null))
			{
				if (((Node)active).__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
				{
					active.Hide(() => _vs(callback));
					return;
				}
			}

			callback();
		}

		public virtual void __n057f524168b502e2662150c2(System.Action callback)
		{
			if (!(active == null))
			{
				if (((Node)active).__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
				{
					active.Hide(() => _vs(callback));
					return;
				}
			}

			callback();
		}

		public virtual void __n16e57d9db6199e1bad2b1b67(System.Action callback)
		{
			if (!(active == null))
			{
				if (((Node)active).__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f)
				{
					active.Hide(() => _va(callback));
					return;
				}
			}

			callback();
		}
	}
}
