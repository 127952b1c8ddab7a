/*
 * Plays a particle burst tinted from the controller's current colour scheme when a game event
 * arrives; OnDeath, OnSplash, OnWin, OnPanic, OnDie and OnComplete share identical bodies. Each
 * handler calls controller.ie.GetScheme() and puts its effect value in both ends of a new
 * gradient. It writes that gradient as the start colour of the particles' main module and only
 * then calls Play, so the tint is in place before emission begins. The other overrides forward to
 * Element's or base hooks, and the protected helpers call Destroy with false or true.
 */
using System;
using UnityEngine;

namespace Telretor.Application.Entities {
	public class CharacterDecoration2 : Element {
		/// <summary>
		/// Every On* handler reads this system's main module and plays it, so it must be assigned
		/// before any handler runs.
		/// </summary>
		public ParticleSystem particles;
		protected override void __n7d6209bf69cac27641d58d59() {
			base.__n7d6209bf69cac27641d58d59();
		}

		public void OnDeath() {
			// set particle color
			ParticleSystem.MinMaxGradient gradient = new ParticleSystem.MinMaxGradient();
			// GetScheme is called here and again on the next assignment, so both ends of the
			// gradient take the scheme's effect value at the moment of the call.
			Environment.Scheme scheme = controller.ie.GetScheme();
			gradient.colorMin = scheme.effect;
			gradient.colorMax = controller.ie.GetScheme().effect;
			// play
			{
				// MainModule is a struct that forwards property writes to its particle system, so
				// setting startColor on this local copy changes the system itself.
				ParticleSystem.MainModule main = this.particles.main;
				main.startColor = gradient;
				this.particles.Play();
			}
		}

		public void OnSplash() {
			// set particle color
			ParticleSystem.MinMaxGradient gradient = new ParticleSystem.MinMaxGradient();
			Environment.Scheme scheme = controller.ie.GetScheme();
			gradient.colorMin = scheme.effect;
			gradient.colorMax = controller.ie.GetScheme().effect;
			// play
			{
				ParticleSystem.MainModule main = this.particles.main;
				main.startColor = gradient;
				this.particles.Play();
			}
		}

		protected void Release() {
			// Release and Despawn pass false to Destroy, while Discard, Remove and Dismiss pass
			// true.
			this.Destroy(false);
		}
		protected override void __nd0d99c92bca683a25f523cac() {
			base.OnDestroy();
		}

		public void OnWin() {
			// set particle color
			ParticleSystem.MinMaxGradient gradient = new ParticleSystem.MinMaxGradient();
			Environment.Scheme scheme = controller.ie.GetScheme();
			gradient.colorMin = scheme.effect;
			gradient.colorMax = controller.ie.GetScheme().effect;
			// play
			{
				ParticleSystem.MainModule main = this.particles.main;
				main.startColor = gradient;
				this.particles.Play();
			}
		}
		protected override void __n5b74531c61b74e45418d6061() {
			// This goes through Element's version of the hook, which runs the OnDestroy of
			// Element's base class.
			base.__n8ea8584b56f574f6ca7edc9f();
		}
		protected override void __nb1d3e727f0d32b09c067e124() {
		}
		protected override void __n2a6c16136e8b6029034b066d() {
		}
		protected override void __n382d3130f64dc37921644aa1() {
		}
		protected override void __n1ab9203ead30c13782efb5de() {
			base.__nd0d99c92bca683a25f523cac();
		}

		protected void Discard() {
			this.Destroy(true);
		}

		protected void Remove() {
			this.Destroy(true);
		}
		protected override void __n1cab7d565baff169fb8aff84() {
		}
		protected override void __ncc5f5008c63892d5c9d05f7a() {
			// Element's version of this hook forwards to its base's __n7d6209bf69cac27641d58d59,
			// so this ends in the same base work as the override at the top of the class.
			base.__n8574798a92ddab31ed508fbf();
		}
		protected override void __nb4e9911b4464ace1e01759c3() {
			base.__n8ea8584b56f574f6ca7edc9f();
		}

		public void OnPanic() {
			// set particle color
			ParticleSystem.MinMaxGradient gradient = new ParticleSystem.MinMaxGradient();
			Environment.Scheme scheme = controller.ie.GetScheme();
			gradient.colorMin = scheme.effect;
			gradient.colorMax = controller.ie.GetScheme().effect;
			// play
			{
				ParticleSystem.MainModule main = this.particles.main;
				main.startColor = gradient;
				this.particles.Play();
			}
		}
		protected override void __n86dd7fba68b3a9ed9a0f75be() {
			base.__n8574798a92ddab31ed508fbf();
		}

		public void OnDie() {
			// set particle color
			ParticleSystem.MinMaxGradient gradient = new ParticleSystem.MinMaxGradient();
			Environment.Scheme scheme = controller.ie.GetScheme();
			gradient.colorMin = scheme.effect;
			gradient.colorMax = controller.ie.GetScheme().effect;
			// play
			{
				ParticleSystem.MainModule main = this.particles.main;
				main.startColor = gradient;
				this.particles.Play();
			}
		}
		protected override void OnRest() {
		}

		public void OnComplete() {
			// set particle color
			ParticleSystem.MinMaxGradient gradient = new ParticleSystem.MinMaxGradient();
			Environment.Scheme scheme = controller.ie.GetScheme();
			gradient.colorMin = scheme.effect;
			gradient.colorMax = controller.ie.GetScheme().effect;
			// play
			{
				ParticleSystem.MainModule main = this.particles.main;
				main.startColor = gradient;
				this.particles.Play();
			}
		}
		protected override void __nfe6decb4eba901d7210acba2() {
			base.__n8574798a92ddab31ed508fbf();
		}

		protected override void OnDestroy() {
			base.OnDestroy();
		}
		protected void Despawn() {
			this.Destroy(false);
		}
		protected void Dismiss() {
			this.Destroy(true);
		}
		protected override void __n0af83cdabab9907043b2d158() {
			base.__n7d6209bf69cac27641d58d59();
		}
	}
}
