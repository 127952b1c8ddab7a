using System;

namespace Telretor.Application
{
	public partial class ControllerNotifications
	{
		/// <summary>
		/// The notification of a kind: iu for SCORE, iv for COLOR, iw for MISSION, ix for ENDLESS;
		/// NONE has none.
		/// </summary>
		protected virtual Telretor.Application.Popups.Notification GetNotification(ControllerNotifications.f type)
		{
			switch (type)
			{
			case ControllerNotifications.f.SCORE:
				return iu;
			case ControllerNotifications.f.COLOR:
				return iv;
			case ControllerNotifications.f.MISSION:
				return iw;
			case ControllerNotifications.f.ENDLESS:
				return ix;
			}

			return null;
		}

		/// <summary>
		/// Runs once the notification on screen has finished hiding; none is active any more.
		/// </summary>
		protected virtual void _va(Action callback)
		{
			active = null;
			callback();
		}

		protected virtual void _vc(Action callback)
		{
			_va(callback);
		}

		protected virtual void _ve(Action callback)
		{
			_va(callback);
		}

		protected virtual void _vq(Action callback)
		{
			_va(callback);
		}

		protected virtual void _vs(Action callback)
		{
			_va(callback);
		}

		/// <summary>
		/// Shows the notification of the kind and makes it the active one; NONE shows nothing.
		/// </summary>
		protected virtual void _vm(ControllerNotifications.f type)
		{
			Telretor.Application.Popups.Notification notification = GetNotification(type);

			if (notification == null)
			{
				return;
			}

			active = notification;
			active.Show(null);
		}

		protected virtual void _vg(ControllerNotifications.f type)
		{
			_vm(type);
		}

		protected virtual void _vi(ControllerNotifications.f type)
		{
			_vm(type);
		}

		protected virtual void _vk(ControllerNotifications.f type)
		{
			_vm(type);
		}
	}
}
