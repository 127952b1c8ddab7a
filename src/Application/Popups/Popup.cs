/*
 * Turns the application's popup base into a fixed configuration: each boolean hook of
 * Telretor.Popups.Popup is overridden to return a constant true or false. It also adds a
 * serialized Controller reference that subclasses such as Process use for promotions, purchases
 * and restores.
 */
using UnityEngine;
using UnityEngine.Serialization;

using Telretor.Entities;
using Telretor.Popups;
using Telretor.Platform;
using Telretor.Extensions;

using TMPro;

namespace Telretor.Application.Popups
{
	using Misc;

	public class Popup : Telretor.Popups.Popup
	{
		/// <summary>
		/// FormerlySerializedAs lets scene and prefab data saved under the field name awl still
		/// load into controller.
		/// </summary>
		[Header("Popup references")]
		[FormerlySerializedAs("awl")]
		public Controller controller;

		/// <summary>
		/// Every hook in this class only returns a constant, so changing one changes behaviour for
		/// each derived popup that does not override that hook.
		/// </summary>
		public override bool __n237097b3322d69b62aab980d()
		{
			return (false);
		}

		public override bool __n23ab1bc0afa614aa4e6844b8()
		{
			return (true);
		}

		public override bool __n41c7c2225a6d81a5c167146d()
		{
			return (false);
		}

		public override bool __n41ce3576ba2ad18cc36d16c0()
		{
			return (true);
		}

		public override bool __n37e758d4eb918e59dfa1aeb0()
		{
			return (true);
		}

		public override bool __n5c62bad353337780298d5117()
		{
			return (true);
		}

		public override bool __n3da38d27d453a46bb26056b4()
		{
			return (false);
		}

		public override bool __n90364d9df11e229a007d279e()
		{
			return (false);
		}

		public override bool __n956028551c68819fc67c491a()
		{
			return (true);
		}

		public override bool __n5e8f39a34d409004a9868941()
		{
			return (false);
		}

		public override bool __n3f8dd9d9956cb56088e6d414()
		{
			return (false);
		}

		public override bool __nb3ed95bc250d3ab1ff6e33d8()
		{
			return (true);
		}

		public override bool __na19cc42b988262329f5aa8f0()
		{
			return (false);
		}

		/// <summary>
		/// Both CustomShow and CustomHide return false at this level. Process overrides both with
		/// its overlay animations.
		/// </summary>
		public override bool CustomShow()
		{
			return (false);
		}

		public override bool __n1f15ea98f14c0fd0addfa122()
		{
			return (true);
		}

		public override bool __n564a2bb102bb6041a80fe346()
		{
			return (true);
		}

		public override bool __naf0074cfd9271947727634be()
		{
			return (false);
		}

		public override bool __ncd889bcb6f9447141f64dce5()
		{
			return (true);
		}

		public override bool __n440a3e8fbc310eda2b2231b9()
		{
			return (false);
		}

		public override bool CustomHide()
		{
			return (false);
		}
	}
}
