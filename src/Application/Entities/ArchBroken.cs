/*
 * ArchBroken swaps the texture on a material and plays an attached particle system. Several
 * start-style hooks cache that ParticleSystem, and several input-style hooks destroy the object.
 * The texture setters write to the Material object itself, so every renderer sharing it shows the
 * new texture.
 */
using UnityEngine;

namespace Telretor.Application.Entities
{
   public class ArchBroken:Entity
    {
        /// <summary>
        /// Cached by the start-style hooks. It stays null when the GameObject has no
        /// ParticleSystem, which the play methods check for.
        /// </summary>
        private ParticleSystem particle;
        public Material material;
        /// <summary>
        /// SetTexture, AtUsedTexture, GetHueColorPanel and GreyedOutPlateTexture all make this same
        /// single assignment, and each throws if material is unassigned.
        /// </summary>
        public void SetTexture(Texture texture)
        {
            material.mainTexture = texture;
        }
        public void AtUsedTexture(Texture texture)
        {
            material.mainTexture = texture;
        }
        public ArchBroken()
        {
        }
        /// <summary>
        /// OnPoolSpawnImmediate, OnUpDelta, OnDownDelta and OnRightDelta destroy with true, while
        /// OnDragStart passes false.
        /// </summary>
        protected void OnPoolSpawnImmediate()
        {
            Destroy(true);
        }
        protected void OnUpDelta()
        {
            Destroy(true);
        }
        protected void OnDragStart()
        {
            Destroy(false);
        }
        public void AtLandedOnPlateTexture()
        {
            // Unity's boolean test is false for a missing or destroyed component, so Play is
            // skipped rather than throwing. OnBroken and OnBrokenImmediately use the same guard.
            if (particle)
            {
                particle.Play();
            }
        }
        protected void OnDownDelta()
        {
            Destroy(true);
        }
        public void GetHueColorPanel(Texture texture)
        {
            material.mainTexture = texture;
        }
        protected override void OnPoolDespawnAnimation()
        {
            base.OnStart();
            particle = GetComponent<ParticleSystem>();
        }
        protected override void OnStart()
        {
            base.OnStart();
            particle = GetComponent<ParticleSystem>();
        }
        protected override void OnPoolRecycle()
        {
            base.OnStart();
            particle = GetComponent<ParticleSystem>();
        }
        protected override void OnPoolReset()
        {
            base.OnStart();
            particle = GetComponent<ParticleSystem>();
        }
        protected void OnRightDelta()
        {
            Destroy(true);
        }
        public void OnBroken()
        {
            if (particle)
            {
                particle.Play();
            }
        }
        public void GreyedOutPlateTexture(Texture texture)
        {
            material.mainTexture = texture;
        }
        public void OnBrokenImmediately()
        {
            if (particle)
            {
                particle.Play();
            }
        }
        protected override void OnStartAlt()
        {
            base.OnStart();
            particle = GetComponent<ParticleSystem>();
        }
    }
}
