/*
 * Caches this object's particle system and its initial start-speed multiplier when the object
 * starts.
 */
using UnityEngine;

public class ParticlesRain : MonoBehaviour {
	private ParticleSystem particles;
	private float baseSpeed;

	private void OnEnable() {
	}
	private void Start() {
		particles = GetComponent<ParticleSystem>();
		baseSpeed = particles.main.startSpeedMultiplier;
	}
}
