/*
 * Supplies empty virtual handlers for Unity collision, trigger and visibility messages, plus plate
 * and character variants, so subclasses override only the events they need. A few hooks forward up
 * the chain: two run the base OnDestroy and one runs the base's __n7d6209bf69cac27641d58d59.
 */
using UnityEngine;

namespace Telretor.Application.Entities {
	/// <summary>Element type entity.</summary>
	public class Element : Entity {
		/// <summary>
		/// The Any, Plate and Character variants and the Landed, Bounced and Left methods are not
		/// Unity messages, so they run only when other code calls them.
		/// </summary>
		protected virtual void OnTriggerEnterAny(Collider other) {
		}
		protected override void __n8ea8584b56f574f6ca7edc9f() {
			base.OnDestroy();
		}
		protected virtual void OnPlateCollisionEnter(Collision collision, Plate plate) {
		}
		protected virtual void OnRest() {
		}
		protected virtual void OnPlateCollisionStay(Collision collision, Plate plate) {
		}
		protected virtual void OnTriggerEnter(Collider other) {
		}
		protected virtual void OnCollisionStay(Collision collision) {
		}
		protected virtual void OnCharacterCollisionEnter(Collision collision, Character character) {
		}
		protected virtual void OnPlateCollisionExit(Collision collision, Plate plate) {
		}
		protected virtual void OnTriggerEnterPlate(Collider other, Plate plate) {
		}
		protected virtual void OnTriggerStayPlate(Collider other, Plate plate) {
		}
		protected virtual void OnCollisionEnterAny(Collision collision) {
		}
		protected virtual void OnTriggerStayAny(Collider other) {
		}
		protected virtual void OnPlateLanded(Collision collision, Plate plate) {
		}
		protected override void __n7d6209bf69cac27641d58d59() {
			base.__n7d6209bf69cac27641d58d59();
		}
		protected virtual void OnCollisionStayAny(Collision collision) {
		}
		protected virtual void OnCollisionExitAny(Collision collision) {
		}
		protected virtual void OnCharacterCollisionExit(Collision collision, Character character) {
		}
		protected virtual void OnCollisionExit(Collision collision) {
		}
		protected virtual void OnTriggerExit(Collider other) {
		}
		protected override void OnDestroy() {
			base.OnDestroy();
		}
		/// <summary>
		/// Both visibility overrides have empty bodies, so the base class's handling of these
		/// messages is not run for elements.
		/// </summary>
		protected override void OnBecameInvisible() {
		}
		protected virtual void OnTriggerExitAny(Collider other) {
		}
		protected override void OnBecameVisible() {
		}
		protected virtual void OnCollisionLanded(Collision collision) {
		}
		protected virtual void OnTriggerExitPlate(Collider other, Plate plate) {
		}
		protected virtual void OnPlateBounced(Collision collision, Plate plate) {
		}
		protected override void __nd0d99c92bca683a25f523cac() {
			base.OnDestroy();
		}
		/// <summary>
		/// Gives subclasses a second route to the base's __n7d6209bf69cac27641d58d59;
		/// CharacterDecoration2, Decoration and PlateDecoration call it.
		/// </summary>
		protected override void __n8574798a92ddab31ed508fbf() {
			base.__n7d6209bf69cac27641d58d59();
		}
		protected virtual void OnCollisionBounced(Collision collision) {
		}
		protected virtual void OnPlateLeft(Collision collision, Plate plate) {
		}
		protected virtual void OnCollisionEnter(Collision collision) {
		}
		protected virtual void OnTriggerStay(Collider other) {
		}
		protected override void __n0780357b7a3e45e0f95f67a3() {
		}
	}
}
