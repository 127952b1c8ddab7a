/*
 * Plays a two-part particle effect tinted from the controller's colour scheme; OnDeath, OnSplash,
 * OnComplete and OnBroken share one body. Each handler reads the scheme's effect value and casts
 * it to a MinMaxGradient. It writes that value as the start colour of both systems' main modules,
 * and only then plays the primary and secondary systems. Plate's break coroutines create an
 * instance through controller.ig.lw, set its height and call OnBroken. The hook overrides either
 * stay empty or forward to Element's and its base's hooks.
 */
using System;
using UnityEngine;

namespace Telretor.Application.Entities {
	public class CharacterDecoration3 : Element {
		[Header("CharacterDecoration3 references")]
		public ParticleSystem primaryParticles;
		/// <summary>
		/// Both references are required. Each handler recolours the primary first, so a null
		/// secondary stops the handler after the primary is tinted but before either system plays.
		/// </summary>
		public ParticleSystem secondaryParticles;
		protected override void OnRest() {
		}

		public void OnDeath() {
			// set particle color
			ParticleSystem.MainModule primaryMain = primaryParticles.main;
			Environment.Scheme scheme = controller.ie.GetScheme();
			primaryMain.startColor = (ParticleSystem.MinMaxGradient)scheme.effect;
			ParticleSystem.MainModule secondaryMain = secondaryParticles.main;
			// The scheme is read a second time here, so each system gets the effect value current
			// at its own call.
			secondaryMain.startColor = (ParticleSystem.MinMaxGradient)controller.ie.GetScheme().effect;
			// play
			primaryParticles.Play();
			secondaryParticles.Play();
		}
		protected override void __nfe6decb4eba901d7210acba2() {
			base.__n7d6209bf69cac27641d58d59();
		}

		public void OnSplash() {
			// set particle color
			ParticleSystem.MainModule primaryMain = primaryParticles.main;
			Environment.Scheme scheme = controller.ie.GetScheme();
			primaryMain.startColor = (ParticleSystem.MinMaxGradient)scheme.effect;
			ParticleSystem.MainModule secondaryMain = secondaryParticles.main;
			secondaryMain.startColor = (ParticleSystem.MinMaxGradient)controller.ie.GetScheme().effect;
			// play
			primaryParticles.Play();
			secondaryParticles.Play();
		}
		protected override void __nb02b5f0a7a47aaa9138a8ed4() {
		}

		public void OnComplete() {
			// set particle color
			ParticleSystem.MainModule primaryMain = primaryParticles.main;
			Environment.Scheme scheme = controller.ie.GetScheme();
			primaryMain.startColor = (ParticleSystem.MinMaxGradient)scheme.effect;
			ParticleSystem.MainModule secondaryMain = secondaryParticles.main;
			secondaryMain.startColor = (ParticleSystem.MinMaxGradient)controller.ie.GetScheme().effect;
			// play
			primaryParticles.Play();
			secondaryParticles.Play();
		}
		protected override void __n1cab7d565baff169fb8aff84() {
		}
		protected override void __nff733172ded15b1b341926f0() {
		}
		protected override void __n7d6209bf69cac27641d58d59() {
			base.__n7d6209bf69cac27641d58d59();
		}
		protected override void __n8b5c01d88f76311e4eed8b1e() {
		}
		protected override void OnDestroy() {
			base.OnDestroy();
		}

		protected void Discard() {
			this.Destroy(true);
		}
		protected override void __ncd67bf291503a3413962fa28() {
			// Element's version of this hook forwards to its base's __n7d6209bf69cac27641d58d59.
			base.__n8574798a92ddab31ed508fbf();
		}

		public void OnBroken() {
			// set particle color
			ParticleSystem.MainModule primaryMain = primaryParticles.main;
			Environment.Scheme scheme = controller.ie.GetScheme();
			primaryMain.startColor = (ParticleSystem.MinMaxGradient)scheme.effect;
			ParticleSystem.MainModule secondaryMain = secondaryParticles.main;
			secondaryMain.startColor = (ParticleSystem.MinMaxGradient)controller.ie.GetScheme().effect;
			// play
			primaryParticles.Play();
			secondaryParticles.Play();
		}
		protected override void __ncf6665f1a1b0e0c57dd87922() {
			base.__n8574798a92ddab31ed508fbf();
		}
	}
}
