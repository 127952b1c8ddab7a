/*
 * Rescales a particle system's emission and speed relative to their current values, so repeated
 * calls compound.
 */
using UnityEngine;

public class StarRain : MonoBehaviour {
	public ParticleSystem particles;
    public void ChangeParticles(float factor) {
		ParticleSystem.MainModule main = particles.main;
		ParticleSystem.EmissionModule emission = particles.emission;
		// The rate scales by half the factor, so a factor of 2 keeps the rate while doubling the
		// speed.
		emission.rateOverTime = ((factor/2f)*particles.emission.rateOverTime.constant);
		main.startSpeed = factor*main.startSpeed.constant;
	}
}
