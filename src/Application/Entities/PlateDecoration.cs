/*
 * A decorative counterpart of Plate that keeps a list of its child Arch parts and toggles an
 * optional Animator. OnStart and three further hooks each call base.OnStart and rebuild the list
 * from the direct children, so whichever one runs leaves the list matching the current children.
 * Two reuse hooks re-create and reset every listed arch and reattach it to this node; they differ
 * only in the reparent flag. The animation methods look up the Animator on each call and enable or
 * disable it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Telretor.Application.Entities {
	/// <summary>Member part of a platform.</summary>
	public class PlateDecoration : Entity {
		/// <summary>
		/// The list is rebuilt rather than edited, so it is hidden from the Inspector. The reuse
		/// hooks touch only the arches from the last rebuild, so children added later are skipped
		/// until a start hook runs again.
		/// </summary>
		[HideInInspector]
		public List<Arch> arches = new List<Arch>();

		public void EnableAnimation() {
			// The Animator is looked up on every call, so one added later is found, and with no
			// Animator nothing happens. EnableAnimation, ResumeAnimation, PlayAnimation and
			// StartAnimation enable it; StopAnimation, DisableAnimation and PauseAnimation disable
			// it.
			if(this.GetComponent<Animator>()) {
				this.GetComponent<Animator>().enabled = true;
			}
		}

		public void SetColor(Color color) {
		}

		protected override void OnDestroy() {
			base.OnDestroy();
		}
		public void SetTint(Color color) {
		}

		/// <summary>OnStart.</summary>
		protected override void OnStart() {
			base.OnStart();

			// Reset
			this.arches.Clear();

			// Update
			foreach(Transform child in this.transform) {

				// Get
				Arch arch = child.GetComponent<Arch>();

				// Check
				if(arch) {

					// Update
					this.arches.Add(arch);
				}
			}
		}

		protected override void __ne913eee18850c9dc4a4625c8() {
			base.OnStart();

			// Reset
			this.arches.Clear();

			// Update
			foreach(Transform child in this.transform) {

				// Get
				Arch arch = child.GetComponent<Arch>();

				// Check
				if(arch) {

					// Update
					this.arches.Add(arch);
				}
			}
		}

		protected override void __nc29245aa0f173779d8bd9581() {
			base.OnStart();

			// Reset
			this.arches.Clear();

			// Update
			foreach(Transform child in this.transform) {

				// Get
				Arch arch = child.GetComponent<Arch>();

				// Check
				if(arch) {

					// Update
					this.arches.Add(arch);
				}
			}
		}

		public void UpdateColor(Color color) {
		}
		public void ResumeAnimation() {
			if(this.GetComponent<Animator>()) {
				this.GetComponent<Animator>().enabled = true;
			}
		}

		protected override void __ncdeaffebf770f50cc9691e66() {
			base.OnStart();

			// Reset
			this.arches.Clear();

			// Update
			foreach(Transform child in this.transform) {

				// Get
				Arch arch = child.GetComponent<Arch>();

				// Check
				if(arch) {

					// Update
					this.arches.Add(arch);
				}
			}
		}
		public void ApplyColor(Color color) {
		}
		public void PlayAnimation() {
			if(this.GetComponent<Animator>()) {
				this.GetComponent<Animator>().enabled = true;
			}
		}
		public void TintColor(Color color) {
		}
		public void StartAnimation() {
			if(this.GetComponent<Animator>()) {
				this.GetComponent<Animator>().enabled = true;
			}
		}

		protected override void __nd79d9b6b8cd2ec4518bb01ba() {
			base.OnDestroy();
		}
		public void StopAnimation() {
			if(this.GetComponent<Animator>()) {
				this.GetComponent<Animator>().enabled = false;
			}
		}
		public void DisableAnimation() {
			if(this.GetComponent<Animator>()) {
				this.GetComponent<Animator>().enabled = false;
			}
		}
		public void PauseAnimation() {
			if(this.GetComponent<Animator>()) {
				this.GetComponent<Animator>().enabled = false;
			}
		}
		protected override void __n7d6209bf69cac27641d58d59() {
			base.__n7d6209bf69cac27641d58d59();
			// Arch
			foreach(Arch arch in this.arches) {

				// Create
				arch.Create(true);
				arch.Reset();

				// Move
				Node_Misc.SetParent(arch, this, false);
			}
		}

		protected override void __nee564c367977ada2ac04c4c5() {
			base.OnDestroy();
		}
		/// <summary>
		/// This hook reparents each arch with true, while the other reuse hook passes false.
		/// </summary>
		protected override void __ncd67bf291503a3413962fa28() {
			base.__n7d6209bf69cac27641d58d59();
			// Arch
			foreach(Arch arch in this.arches) {

				// Create
				arch.Create(true);
				arch.Reset();

				// Move
				Node_Misc.SetParent(arch, this, true);
			}
		}
	}
}
