/*
 * Manages a platform segment built from child Arch parts, from reuse through breaking. OnStart
 * collects the direct child arches and an optional Animator. The reuse hook reparents the plate
 * under controller.ie.content, sets its Y to -1000, clears its flags, and re-creates and
 * reattaches every arch. Each frame, LateUpdate compares the plate's height with controller.hz;
 * once the plate is more than 2 units above it, BreakOut starts Shatter. Shatter swaps each arch
 * for a pooled broken piece, spawns a CharacterDecoration3 effect and destroys the plate after 2
 * seconds. The falling coroutines instead detach the arches and animate them away for one second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Telretor.Application.Entities {
	/// <summary>
	/// A serializable placement record, so Unity can show and save it inside Plate.platePosition.
	/// </summary>
	[Serializable]
	public class PlatePosition {
		public Vector3 position;
		public PlateType type;
		public float time;
		public int index;
		public float duration;
		public int score;
		public float distance;
		public float speed;
	}
	/// <summary>Member part of a platform.</summary>
	public class Plate : Element {
		/// <summary>
		/// This list is rebuilt in OnStart from direct children that carry an Arch, which is why it
		/// is hidden from the Inspector. Every arch loop in this class, including the break
		/// coroutines, walks it.
		/// </summary>
		[HideInInspector]
		public List<Arch> arches = new List<Arch>();
		[Header("Plate references")]
		public PlatePosition platePosition;
		protected double speed;
		public int index;
		/// <summary>
		/// isBroken guards BreakOut and LateUpdate, so a plate breaks at most once per use.
		/// isCompleted is set alongside it, and the reuse hook clears all three flags.
		/// </summary>
		public bool isPassed;
		public bool isBroken;
		public bool isCompleted;
		public bool isSpecial;
		/// <summary>
		/// This is optional. The animation methods test it with Unity's object truth check, which
		/// is false for a null or destroyed Animator, so plates without one are skipped.
		/// </summary>
		public Animator animator;
		/// <summary>
		/// Detaches with true, which keeps the world position, then stops the animator. It finally
		/// goes through Element's version of this hook, which runs the base OnDestroy.
		/// </summary>
		protected override void __ncecea731da35d09668bd3aa2() {
			// Move
			Node_Misc.SetParent(this, null, true);
			this.FreezeAnimation();
			base.__n8ea8584b56f574f6ca7edc9f();
		}

		public void StartAnimation() {
			if(this.animator) {
				this.animator.enabled = true;
			}
		}

		public virtual void Prepare() {
		}

		private IEnumerator Collapse() {
			// Disable
			float velocity = 0f;
			float time = 0f;
			List<Arch> parts = this.arches;
			this.StopAnimation();
			foreach(Arch arch in parts) {

				// Disable
				arch.DisableColliders();

				// Hide
				arch.transform.parent = null;
			}

			// Update
			while(time < 1f) {

				// Update
				time += Time.deltaTime;

				// Update
				velocity += Time.deltaTime * Physics.gravity.y * 2f;
				// Velocity gains twice gravity's y component each second. If gravity.y is -9.81,
				// then after 0.5 s the velocity is about -9.81, and each arch drops about 0.16 per
				// 1/60 s frame. Each arch also drifts backward along its forward axis at 50 units
				// per second and spins 90 degrees per second about X and 20 about Z.
				foreach(Arch arch in parts) {

					// Update
					Vector3 offset = (-arch.transform.forward * Time.deltaTime) * 50f;
					arch.transform.position += new Vector3(offset.x, velocity * Time.deltaTime, offset.z);
					arch.transform.Rotate((float)(90f * Time.deltaTime), 0, (float)(20f * Time.deltaTime));
				}
				// Yields once per frame. The loop ends when the summed deltaTime reaches 1 second,
				// after which the whole plate is destroyed with true.
				yield return null;
			}

			// Destroy
			this.Destroy(true);
		}

		public virtual void Refresh() {
		}

		/// <summary>
		/// Crumble, Topple and Tumble repeat Collapse step for step.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		private IEnumerator Crumble() {
			// Disable
			float velocity = 0f;
			float time = 0f;
			List<Arch> parts = this.arches;
			this.StopAnimation();
			foreach(Arch arch in parts) {

				// Disable
				arch.DisableColliders();

				// Hide
				arch.transform.parent = null;
			}

			// Update
			while(time < 1f) {

				// Update
				time += Time.deltaTime;

				// Update
				velocity += Time.deltaTime * Physics.gravity.y * 2f;
				foreach(Arch arch in parts) {

					// Update
					Vector3 offset = (-arch.transform.forward * Time.deltaTime) * 50f;
					arch.transform.position += new Vector3(offset.x, velocity * Time.deltaTime, offset.z);
					arch.transform.Rotate((float)(90f * Time.deltaTime), 0, (float)(20f * Time.deltaTime));
				}
				yield return null;
			}

			// Destroy
			this.Destroy(true);
		}

		/// <summary>
		/// The isBroken check turns repeated calls into no-ops, such as LateUpdate firing again on
		/// later frames, until the reuse hook clears the flag.
		/// </summary>
		public void BreakOut() {
			if(!this.isBroken) {

				// Plate
				this.StartCoroutine(this.Shatter());
				this.isBroken = true;
				this.isCompleted = true;

				// Post
				if(!this.CompareTag("Finish")) {
					// A plate tagged Finish breaks without scoring; every other plate reports one
					// OnScore to controller.hz.
					this.controller.hz.OnScore();
				}
			}
		}
		/// <summary>
		/// Forwards to each arch collected in OnStart; with an empty list it does nothing.
		/// </summary>
		public virtual void EnableColliders() {
			foreach(Arch arch in this.arches) {
				arch.EnableColliders();
			}
		}
		public virtual void UpdateTexture() {
		}
		public void PauseAnimation() {
			if(this.animator) {
				this.animator.enabled = false;
			}
		}

		/// <summary>OnStart.</summary>
		protected override void OnStart() {
			// base.OnStart runs first. The list is then cleared and refilled, so repeated starts
			// add no duplicates, and arches on grandchildren are not collected.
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

			// Check
			if(this.GetComponent<Animator>()) {

				// Set
				this.animator = this.GetComponent<Animator>();
			}

			// Stop
			this.StopAnimation();
		}

		/// <summary>
		/// Only stores the value, which GetSpeed returns.
		/// </summary>
		public virtual void SetSpeed(double value) {
			this.speed = value;
		}

		public void UpdateColor(Color color) {
		}
		public void HaltAnimation() {
			if(this.animator) {
				this.animator.enabled = false;
			}
		}

		private IEnumerator Topple() {
			// Disable
			float velocity = 0f;
			float time = 0f;
			List<Arch> parts = this.arches;
			this.StopAnimation();
			foreach(Arch arch in parts) {

				// Disable
				arch.DisableColliders();

				// Hide
				arch.transform.parent = null;
			}

			// Update
			while(time < 1f) {

				// Update
				time += Time.deltaTime;

				// Update
				velocity += Time.deltaTime * Physics.gravity.y * 2f;
				foreach(Arch arch in parts) {

					// Update
					Vector3 offset = (-arch.transform.forward * Time.deltaTime) * 50f;
					arch.transform.position += new Vector3(offset.x, velocity * Time.deltaTime, offset.z);
					arch.transform.Rotate((float)(90f * Time.deltaTime), 0, (float)(20f * Time.deltaTime));
				}
				yield return null;
			}

			// Destroy
			this.Destroy(true);
		}

		public virtual int GetIndex() {
			return this.index;
		}

		private IEnumerator Smash() {
			// Arches
			float time = 0f;
			List<Arch> parts = this.arches;
			this.StopAnimation();
			foreach(Arch arch in parts) {

				// Break
				arch.DisableColliders();
				// Each arch is destroyed with true after its colliders are off, and its index then
				// selects a broken-piece pool. An index outside 0 to 7 is reset to 0, so 9 and -1
				// both use pool 0, while 7 keeps pool 7.
				arch.Destroy(true);

				// Check
				if(arch.index < 0 || arch.index > 7) {
					arch.index = 0;
				}

				// Update
				ArchBroken broken = (ArchBroken)this.controller.ig.md.GetPool(arch.index).Create();
				// The piece's rotation is the sum of the arch's rotation and the content node's
				// rotation. The piece then takes the plate's height and is detached to the top
				// level.
				Node_Rotation.SetRotation(broken, Node_Rotation.GetRotation(arch) + Node_Rotation.GetRotation(this.controller.ie.content));
				Node_Position.SetPositionY(broken, (double)Node_Position.GetPositionY(this));
				Node_Misc.SetParent(broken, null, false);
				// The texture is read from the material reached through the arch's GetComponents,
				// so each piece matches the arch it replaces.
				broken.SetTexture(((Base)arch).GetComponents().__ne1e67873857195566771f061.material.mainTexture);
				broken.OnBroken();
			}

			// Effect
			CharacterDecoration3 effect = (CharacterDecoration3)this.controller.ig.lw.Create();
			Node_Position.SetPositionY(effect, (double)Node_Position.GetPositionY(this));
			effect.OnBroken();

			// Update
			while(time < 2f) {

				// Update
				time += Time.deltaTime;
				// Waits 2 seconds of summed deltaTime while the effect and pieces play, then
				// destroys the plate.
				yield return null;
			}

			// Destroy
			this.Destroy(true);
		}

		private IEnumerator Tumble() {
			// Disable
			float velocity = 0f;
			float time = 0f;
			List<Arch> parts = this.arches;
			this.StopAnimation();
			foreach(Arch arch in parts) {

				// Disable
				arch.DisableColliders();

				// Hide
				arch.transform.parent = null;
			}

			// Update
			while(time < 1f) {

				// Update
				time += Time.deltaTime;

				// Update
				velocity += Time.deltaTime * Physics.gravity.y * 2f;
				foreach(Arch arch in parts) {

					// Update
					Vector3 offset = (-arch.transform.forward * Time.deltaTime) * 50f;
					arch.transform.position += new Vector3(offset.x, velocity * Time.deltaTime, offset.z);
					arch.transform.Rotate((float)(90f * Time.deltaTime), 0, (float)(20f * Time.deltaTime));
				}
				yield return null;
			}

			// Destroy
			this.Destroy(true);
		}

		private IEnumerator Burst() {
			// Arches
			float time = 0f;
			List<Arch> parts = this.arches;
			this.StopAnimation();
			foreach(Arch arch in parts) {

				// Break
				arch.DisableColliders();
				arch.Destroy(true);

				// Check
				if(arch.index < 0 || arch.index > 7) {
					arch.index = 0;
				}

				// Update
				ArchBroken broken = (ArchBroken)this.controller.ig.md.GetPool(arch.index).Create();
				Node_Rotation.SetRotation(broken, Node_Rotation.GetRotation(arch) + Node_Rotation.GetRotation(this.controller.ie.content));
				Node_Position.SetPositionY(broken, (double)Node_Position.GetPositionY(this));
				Node_Misc.SetParent(broken, null, false);
				broken.SetTexture(((Base)arch).GetComponents().__ne1e67873857195566771f061.material.mainTexture);
				broken.OnBroken();
			}

			// Effect
			CharacterDecoration3 effect = (CharacterDecoration3)this.controller.ig.lw.Create();
			Node_Position.SetPositionY(effect, (double)Node_Position.GetPositionY(this));
			effect.OnBroken();

			// Update
			while(time < 2f) {

				// Update
				time += Time.deltaTime;
				yield return null;
			}

			// Destroy
			this.Destroy(true);
		}

		private IEnumerator Splinter() {
			// Arches
			float time = 0f;
			List<Arch> parts = this.arches;
			this.StopAnimation();
			foreach(Arch arch in parts) {

				// Break
				arch.DisableColliders();
				arch.Destroy(true);

				// Check
				if(arch.index < 0 || arch.index > 7) {
					arch.index = 0;
				}

				// Update
				ArchBroken broken = (ArchBroken)this.controller.ig.md.GetPool(arch.index).Create();
				Node_Rotation.SetRotation(broken, Node_Rotation.GetRotation(arch) + Node_Rotation.GetRotation(this.controller.ie.content));
				Node_Position.SetPositionY(broken, (double)Node_Position.GetPositionY(this));
				Node_Misc.SetParent(broken, null, false);
				broken.SetTexture(((Base)arch).GetComponents().__ne1e67873857195566771f061.material.mainTexture);
				broken.OnBroken();
			}

			// Effect
			CharacterDecoration3 effect = (CharacterDecoration3)this.controller.ig.lw.Create();
			Node_Position.SetPositionY(effect, (double)Node_Position.GetPositionY(this));
			effect.OnBroken();

			// Update
			while(time < 2f) {

				// Update
				time += Time.deltaTime;
				yield return null;
			}

			// Destroy
			this.Destroy(true);
		}

		/// <summary>
		/// This is the variant BreakOut starts; Smash, Burst and Splinter follow the same steps.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		private IEnumerator Shatter() {
			// Arches
			float time = 0f;
			List<Arch> parts = this.arches;
			this.StopAnimation();
			foreach(Arch arch in parts) {

				// Break
				arch.DisableColliders();
				arch.Destroy(true);

				// Check
				if(arch.index < 0 || arch.index > 7) {
					arch.index = 0;
				}

				// Update
				ArchBroken broken = (ArchBroken)this.controller.ig.md.GetPool(arch.index).Create();
				Node_Rotation.SetRotation(broken, Node_Rotation.GetRotation(arch) + Node_Rotation.GetRotation(this.controller.ie.content));
				Node_Position.SetPositionY(broken, (double)Node_Position.GetPositionY(this));
				Node_Misc.SetParent(broken, null, false);
				broken.SetTexture(((Base)arch).GetComponents().__ne1e67873857195566771f061.material.mainTexture);
				broken.OnBroken();
			}

			// Effect
			CharacterDecoration3 effect = (CharacterDecoration3)this.controller.ig.lw.Create();
			Node_Position.SetPositionY(effect, (double)Node_Position.GetPositionY(this));
			effect.OnBroken();

			// Update
			while(time < 2f) {

				// Update
				time += Time.deltaTime;
				yield return null;
			}

			// Destroy
			this.Destroy(true);
		}

		/// <summary>
		/// Reuse hook. After the reparent and texture update, the flags are cleared so the plate
		/// can break and score again. Each listed arch is then re-created, reset, pointed at this
		/// plate and reattached under it, which undoes the destroying or detaching done by the
		/// break coroutines. The animator is stopped last.
		/// </summary>
		protected override void __n7d6209bf69cac27641d58d59() {
			base.__n7d6209bf69cac27641d58d59();
			// Move
			Node_Misc.SetParent(this, this.controller.ie.content, false);

			// Update
			this.UpdateTexture();

			// Reset
			Node_Position.SetPositionY(this, -1000d);
			this.isPassed = false;
			this.isBroken = false;
			this.isCompleted = false;

			// Arch
			foreach(Arch arch in this.arches) {

				// Create
				arch.Create(true);

				// Move
				arch.parent = this;

				// Reset
				arch.Reset();

				// Move
				Node_Misc.SetParent(arch, this, false);
			}

			// Idle
			this.StopAnimation();
		}

		/// <summary>
		/// AssignIndex and SetIndex both overwrite index, which GetIndex and ReadIndex return. Each
		/// arch keeps its own separate index, which selects its broken-piece pool.
		/// </summary>
		public virtual void AssignIndex(int value) {
			this.index = value;
		}
		/// <summary>
		/// Gives each active, enabled arch tagged Normal the texture of the first Normal arch in
		/// source. If source has no arches, or none tagged Normal, this plate keeps its textures.
		/// </summary>
		public void UpdateTexture(Plate source) {

			// Loop
			foreach(Arch arch in this.arches) {

				// Check
				if(arch.isActiveAndEnabled && arch.CompareTag("Normal") && source.arches.Count > 0) {

					// Loop
					foreach(Arch sourceArch in source.arches) {

						// Check
						if(sourceArch.CompareTag("Normal")) {
							Node_Misc.SetTexture(arch, ((Base)sourceArch).GetComponents().__ne1e67873857195566771f061.material.mainTexture);
							break;
						}
					}
				}
			}
		}
		public virtual void SetIndex(int value) {
			this.index = value;
		}
		public virtual double GetSpeed() {
			return this.speed;
		}
		public void FreezeAnimation() {
			if(this.animator) {
				this.animator.enabled = false;
			}
		}
		public virtual void DisableColliders() {
			foreach(Arch arch in this.arches) {
				arch.DisableColliders();
			}
		}

		/// <summary>
		/// Detaches with false and stops the animator before the base teardown runs.
		/// </summary>
		protected override void OnDestroy() {
			// Move
			Node_Misc.SetParent(this, null, false);
			this.StopAnimation();
			base.OnDestroy();
		}
		public void SetColor(Color color) {
		}
		/// <summary>
		/// PauseAnimation, HaltAnimation and FreezeAnimation disable the animator in the same way.
		/// In this class, StartAnimation is the only method that enables it.
		/// </summary>
		public void StopAnimation() {
			if(this.animator) {
				this.animator.enabled = false;
			}
		}
		public virtual int ReadIndex() {
			return this.index;
		}

		/// <summary>
		/// Example: with controller.hz at Y 10, a plate at Y 12.5 is above 12 and breaks, while one
		/// at Y 11.9 does not. Once BreakOut sets isBroken, this check stays false on later frames.
		/// </summary>
		protected override void LateUpdate() {
			// Check
			if(!this.isBroken && Node_Position.GetPositionY(this) > Node_Position.GetPositionY(this.controller.hz) + 2f) {
				this.BreakOut();
			}
		}
	}
}
