/*
 * Places a decorative ornament under the controller's content node whenever one of several base
 * hooks runs. Each non-empty hook first calls its base hook and reparents this node to
 * controller.ie.content. It then creates an instance from the ornament node and positions it with
 * fixed X and Z and a Y drawn through Math.Random. The hooks differ only in the reparent flag, the
 * Create flag and their constants.
 */
using System;
using UnityEngine;

namespace Telretor.Application.Entities {
	public class Decoration : Element {
		[Header("Decoration references")]
		public Node ornament;
		protected override void __n4626e4adb63d69e2036fbe71() {
		}
		protected override void __n49e2de25f85306f6194e2b2e() {
		}
		protected override void OnRest() {
		}
		protected override void __n8b5c01d88f76311e4eed8b1e() {
		}

		protected override void __na0d24ceb3719d6aa5c410124() {
			base.__nd0d99c92bca683a25f523cac();
		}
		protected override void __ncf6665f1a1b0e0c57dd87922() {
			base.__n8574798a92ddab31ed508fbf();
			// Move
			Node_Misc.SetParent(this, this.controller.ie.content, false);
			// Set
			Node_Position.SetPosition(this.ornament.Create(false), 313d, (double)Math.Random(152d, !Math.Probably(577d)? 1023d: Math.Random(1586d, 498d)), 463d);
		}
		/// <summary>
		/// The Y value comes from Math.Random(-0.01, b). Here b is 0.02 when Math.Probably(20) is
		/// false, and otherwise another Math.Random(0.05, 0.07); X and Z stay at 0.
		/// </summary>
		protected override void __n7d6209bf69cac27641d58d59() {
			base.__n7d6209bf69cac27641d58d59();
			// Move
			Node_Misc.SetParent(this, this.controller.ie.content, false);
			// Set
			Node_Position.SetPosition(this.ornament.Create(true), 0d, (double)Math.Random(-0.01, !Math.Probably(20d)? 0.02: Math.Random(0.05, 0.07)), 0d);
		}
		protected override void __n48a416c2572755bcab70aad3() {
			base.__n8574798a92ddab31ed508fbf();
			// Move
			Node_Misc.SetParent(this, this.controller.ie.content, true);
			// Set
			Node_Position.SetPosition(this.ornament.Create(true), 519d, (double)Math.Random(1946d, !Math.Probably(565d)? 1496d: Math.Random(645d, 836d)), 1842d);
		}
		protected override void __nd790abec9ba6f116dc6c137a() {
			base.__n8574798a92ddab31ed508fbf();
			// Move
			Node_Misc.SetParent(this, this.controller.ie.content, true);
			// Set
			Node_Position.SetPosition(this.ornament.Create(true), 1141d, (double)Math.Random(264d, !Math.Probably(688d)? 986d: Math.Random(405d, 1260d)), 237d);
		}
		protected override void __naf7237a0dcdea5cadf1e7492() {
		}
		protected override void __nc7f2594a0d923ba0d83b7add() {
		}

		protected override void OnDestroy() {
			base.OnDestroy();
		}
		protected override void __n96651afe6c491dec3fea6f4b() {
			base.__n8574798a92ddab31ed508fbf();
			// Move
			Node_Misc.SetParent(this, this.controller.ie.content, false);
			// Set
			Node_Position.SetPosition(this.ornament.Create(false), 583d, (double)Math.Random(1267d, !Math.Probably(1147d)? 909d: Math.Random(683d, 798d)), 1709d);
		}
	}
}
