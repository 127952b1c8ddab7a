/*
 * Holds two Unity Inspector references for a score display and overrides a set of base Entity
 * hooks. Each override only calls one base method (Update, OnDestroy or
 * __n7d6209bf69cac27641d58d59) and adds no other logic.
 */
using UnityEngine;
using DG.Tweening;
 
using Telretor.Entities;
 
using Telretor.Application.Entities;
 
namespace Telretor.Application.Misc {
	public class DisplayScoreShare : Telretor.Application.Entities.Entity {
		/// <summary>
		/// aan is a Node and aao a Text. Both are public, so Unity serializes them and shows them
		/// under this Inspector header.
		/// </summary>
		[global::UnityEngine.HeaderAttribute("DisplayScore references")]
		public global::Node aan;
		public global::Telretor.Entities.Text aao;
		protected override void __n2307573aaaccaa648c667e64() {
			base.Update();
		}
		protected override void OnDestroy () {
			base.OnDestroy();
		}
		protected override void __ne54b5725fff0488b21bb2e4c() {
			base.Update();
		}
		protected override void __n7d6209bf69cac27641d58d59() {
			base.__n7d6209bf69cac27641d58d59();
		}
		public DisplayScoreShare() : base() {
		}
		protected override void Update () {
			base.Update();
		}
		protected override void __nb647ec8bd7d8ddba83d083e9() {
			base.OnDestroy();
		}
		protected override void __n0adb4ec2f71ed3ddb2e5a727() {
			base.Update();
		}
		protected override void __nb77d78971d74bb0ffc1c0bfb() {
			base.__n7d6209bf69cac27641d58d59();
		}
		protected override void __naf0093ce8cbd330227f497e0() {
			base.Update();
		}
		protected override void __na8ac7c44dd50eb5e44a1769b() {
			base.Update();
		}
		protected override void __n7ba0af0ce5ecc82be35c37d8() {
			base.OnDestroy();
		}
		protected override void __n895abb4b3d4e1ee2ef1bbc60() {
			base.Update();
		}
		protected override void __ncecea731da35d09668bd3aa2() {
			base.OnDestroy();
		}
		protected override void __nd0d99c92bca683a25f523cac() {
			base.OnDestroy();
		}
		protected override void __nfe6decb4eba901d7210acba2() {
			base.__n7d6209bf69cac27641d58d59();
		}
	}
}
