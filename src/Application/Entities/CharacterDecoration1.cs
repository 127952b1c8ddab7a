/*
 * Tints two particle systems with the colour scheme's effect colour and plays the first one;
 * Character.SpawnSplash creates this decoration and calls OnSplash. Several public methods repeat
 * the same tint-and-play steps. The remaining overrides are either empty or forward to base class
 * hooks, and the protected helpers call base Destroy with true or false.
 */
using Telretor;

using Telretor.Application;
using Telretor.Application.Entities;


using UnityEngine;

using DG.Tweening;



namespace Telretor.Application.Entities
{
	public class CharacterDecoration1 : Element
	{
        public ParticleSystem pj;
        public ParticleSystem pk;

		/// <summary>
		/// Does nothing when pj is unassigned; when pj is set, pk must be set too, because its main
		/// module is written without a check. The main module is a struct whose setters write
		/// through to the particle system, so reusing the variable for pk is enough. Only pj is
		/// played.
		/// </summary>
		public void OnSplash()
		{
            if (pj != null)
            {
				var main = pj.main;
				var scheme = controller.ie.GetScheme();

				main.startColor = scheme.effect;

				main = pk.main;
				main.startColor = controller.ie.GetScheme().effect;

				pj.Play();
			}
		}

		protected override void __n08ddad3cff7a13614f516b0b()
		{
		}

		protected void pl()
		{
			base.Destroy(false);
		}

		protected void pm()
		{
			base.Destroy(true);
		}

		/// <summary>
		/// Same tint-and-play steps as OnSplash.
		/// </summary>
		public void pn()
		{
			if (pj != null)
			{
				var main = pj.main;
				var scheme = controller.ie.GetScheme();

				main.startColor = scheme.effect;

				main = pk.main;
				main.startColor = controller.ie.GetScheme().effect;

				pj.Play();
			}
		}

		protected override void __n8a4f67f9dd9dd9136902d1cb()
		{
			base.__nfd5da350acdac1753dd329f3();
		}

		protected override void __n48a416c2572755bcab70aad3()
		{
			base.__nfd5da350acdac1753dd329f3();
		}

		protected override void __n5b74531c61b74e45418d6061()
		{
			base.__nfd5da350acdac1753dd329f3();
		}

		protected override void __n48c6fb70ec86ca4ac732fc84()
		{
		}

		public void po()
		{
			if (pj != null)
			{
				var main = pj.main;
				var scheme = controller.ie.GetScheme();

				main.startColor = scheme.effect;

				main = pk.main;
				main.startColor = controller.ie.GetScheme().effect;

				pj.Play();
			}
		}

		public void pp()
		{
			if (pj != null)
			{
				var main = pj.main;
				var scheme = controller.ie.GetScheme();

				main.startColor = scheme.effect;

				main = pk.main;
				main.startColor = controller.ie.GetScheme().effect;

				pj.Play();
			}
		}

		protected override void __n382d3130f64dc37921644aa1()
		{
		}

		public void pq()
		{
			if (pj != null)
			{
				var main = pj.main;
				var scheme = controller.ie.GetScheme();

				main.startColor = scheme.effect;
				main = pk.main;
				main.startColor = controller.ie.GetScheme().effect;

				pj.Play();
			}
		}

		protected override void __n2c7fd240409f1890b7935c83()
		{
			base.__n7d6209bf69cac27641d58d59();
		}

		protected override void __nb02b5f0a7a47aaa9138a8ed4()
		{
		}

		protected void pr()
		{
			base.Destroy(true);
		}

		protected override void __n7d6209bf69cac27641d58d59()
		{
			base.__n7d6209bf69cac27641d58d59();
		}

		protected override void __n4626e4adb63d69e2036fbe71()
		{
		}

		protected override void __ncf6665f1a1b0e0c57dd87922()
		{
			base.__n150e67ff021786f97a43ce86();
		}

		protected void ps()
		{
			base.Destroy(false);
		}

		protected override void __ncd67bf291503a3413962fa28()
		{
			base.__n7d6209bf69cac27641d58d59();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
	}
}
