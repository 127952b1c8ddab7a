/*
 * Arch is a pooled platform segment that belongs to a Plate. Its pool and lifecycle hooks look up
 * the MeshCollider and set shadow flags. Spawn and Reset re-enable the collider and reload
 * textures, and despawn removes attached decorations. The texture methods build a resource path
 * from the active plate index held by the parent's controller. When the arch carries a particular
 * tag, they switch to a fixed path and set an emission colour from the current scheme. The
 * collider must be cached by a hook, and parent must be set, before the collider and texture
 * methods are used.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

namespace Telretor.Application.Entities {
    public class Arch : Node {
        /// <summary>
        /// Owning plate. Every texture method reaches the controller and colour scheme through it,
        /// so it must be assigned before any of them runs.
        /// </summary>
        public Plate parent;
        /// <summary>
        /// Starts null and is filled only by the hooks that call GetComponent. Every enable or
        /// disable method throws a NullReferenceException if none of those hooks has run yet.
        /// </summary>
        private MeshCollider collider;
        public int index;
        [HideInInspector]
        public List < CharacterDecoration1 > decorations = new List < CharacterDecoration1 > ();
        /// <summary>
        /// A spawned arch gets its collider back on and its texture reloaded, so an arch that was
        /// disabled or retextured during an earlier use starts fresh.
        /// </summary>
        protected override void OnPoolSpawn () {
            base.OnPoolSpawn ();
            EnableColliders ();
            UpdateTexture ();
        }
        public virtual void NormalLand () {
            collider.enabled = true;
        }
        /// <summary>
        /// Performs exactly the same steps as UpdateTexture: same path, same tag check, same
        /// emission colour and the same two SetTexture calls.
        /// </summary>
        public virtual void LandedOnPlateTexture () {
            string path = "Platform/" + parent.controller.ie.indexes.plateActive;
            if (tag == "Fail") {
                path = "Platform/100";
                GetComponents().renderer.material.SetColor("_EmissionColor", parent.controller.ie.GetScheme().collision);
            }
            Node_Misc.SetTexture(this, "_EmissionMap", path);
            Node_Misc.SetTexture(this, path);
        }
        /// <summary>
        /// The collider is left enabled and the decorations are removed, so nothing attached stays
        /// with an arch waiting in the pool.
        /// </summary>
        protected override void OnPoolDespawn () {
            base.OnPoolDespawn ();
            EnableColliders ();
            DestroyDecoration ();
        }
        public virtual void EnableColliders () {
            collider.enabled = true;
        }
        /// <summary>
        /// Passes true to StopTweens and false to both SetParent and Destroy. The five teardown
        /// methods differ only in these three flags.
        /// </summary>
        public void DestroyNoAnim () {
            foreach (CharacterDecoration1 decoration in decorations) {
                decoration.StopTweens (true);
                Node_Misc.SetParent(decoration, null, false);
                decoration.Destroy (false);
            }
            // The list is cleared after the loop rather than inside it, because changing a List
            // during foreach throws InvalidOperationException.
            decorations.Clear ();
        }
        /// <summary>
        /// Restores a reused arch: collider on, decorations gone, texture reloaded.
        /// </summary>
        public void Reset () {
            EnableColliders ();
            // A Fail-tagged arch at any negative height is moved to y = -0.4. For example, -2
            // becomes -0.4, and -0.1 also becomes -0.4, while a height of 0 or above is left as
            // is.
            if (tag == "Fail" && Node_Position.GetPositionY(this) < 0) {
                Node_Position.SetPositionY(this, -0.4f);
            }
            DestroyDecoration ();
            UpdateTexture ();
        }
        /// <summary>
        /// SpeedGrayTexture, SpeedUsedTexture, NoJumpShop and DisableColliders all switch the
        /// collider off. NormalLand, EnableColliders and AllSpeedGray switch it on. None of these
        /// methods changes a texture.
        /// </summary>
        public virtual void SpeedGrayTexture () {
            collider.enabled = false;
        }
        /// <summary>
        /// Runs the base start logic, caches the MeshCollider and turns shadow casting on, as
        /// OnPoolSpawnAnimation also does. OnStart, OnPoolWarmup and OnPoolDespawnAnimation turn
        /// casting off instead. OnPoolDespawnImmediate also stops the renderer receiving shadows.
        /// </summary>
        protected override void OnPoolReady () {
            base.OnStart ();
            collider = GetComponent < MeshCollider > ();
            GetComponents().renderer.receiveShadows = true;
            GetComponents().renderer.shadowCastingMode = ShadowCastingMode.On;
        }
        /// <summary>
        /// Follows the same shape as UpdateTexture, with its own prefix, tag, fixed path and
        /// property names. The material colour changes only on the tag match; otherwise the colour
        /// set earlier is kept.
        /// </summary>
        public virtual void TriUsedTexture () {
            string path = "Done!" + parent.controller.ie.indexes.plateActive;
            if (tag == "Fail") {
                path = "ANA Music: getCurrentPosition(";
                GetComponents().renderer.material.SetColor("shop_platform", parent.controller.ie.GetScheme().collision);
            }
            Node_Misc.SetTexture(this, ")", path);
            Node_Misc.SetTexture(this, path);
        }
        /// <summary>
        /// OnPoolRemove, OnPoolClear and OnPoolDispose all run the base destroy logic.
        /// </summary>
        protected override void OnPoolRemove () {
            base.OnDestroy ();
        }
        protected override void OnPoolClear () {
            base.OnDestroy ();
        }
        public virtual void SpeedUsedTexture () {
            collider.enabled = false;
        }
        /// <summary>
        /// All three teardown flags are true here.
        /// </summary>
        public void DestroyAnim () {
            foreach (CharacterDecoration1 decoration in decorations) {
                decoration.StopTweens(true);
                Node_Misc.SetParent(decoration, null, true);
                decoration.Destroy(true);
            }
            decorations.Clear();
        }

        public virtual void LandedOnPlateTexture2 () {
            string path = "file:///" + parent.controller.ie.indexes.plateActive;
            if (tag == "Android Native Audio/Tone Native.wav") {
                path = "autoResume";
                GetComponents().renderer.material.SetColor("Loop", parent.controller.ie.GetScheme().collision);
            }
            Node_Misc.SetTexture(this, ")", path);
            Node_Misc.SetTexture(this, path);
        }
        protected override void OnStart () {
            base.OnStart ();
            collider = GetComponent < MeshCollider > ();
            GetComponents().renderer.receiveShadows = true;
            GetComponents().renderer.shadowCastingMode = ShadowCastingMode.Off;
        }
        public virtual void NoJumpShop () {
            collider.enabled = false;
        }
        /// <summary>
        /// Called from despawn and from Reset. Tweens are stopped with false, decorations
        /// unparented with false and destroyed with true.
        /// </summary>
        public void DestroyDecoration () {
            foreach (CharacterDecoration1 decoration in decorations) {
                decoration.StopTweens (false);
                Node_Misc.SetParent (decoration, null, false);
                decoration.Destroy (true);
            }
            decorations.Clear ();
        }
        protected override void OnPoolDespawnAnimation () {
            base.OnStart ();
            collider = GetComponent < MeshCollider > ();
            GetComponents().renderer.receiveShadows = true;
            GetComponents().renderer.shadowCastingMode = ShadowCastingMode.Off;
        }
        public void DestroyDecorationAndAnim () {
            foreach (CharacterDecoration1 decoration in decorations) {
                decoration.StopTweens (false);
                Node_Misc.SetParent (decoration, null, true);
                decoration.Destroy (true);
            }
            decorations.Clear ();
        }
        /// <summary>
        /// Builds "Platform/" plus the active plate index, so index 3 gives "Platform/3". A
        /// Fail-tagged arch gets "Platform/100" instead, with the scheme's collision colour as its
        /// emission colour. The path is applied to the emission map and then again through the
        /// two-argument SetTexture.
        /// </summary>
        public virtual void UpdateTexture () {
            string path = "Platform/" + parent.controller.ie.indexes.plateActive;
            if (tag == "Fail") {
                path = "Platform/100";
                GetComponents().renderer.material.SetColor("_EmissionColor", parent.controller.ie.GetScheme().collision);
            }
            Node_Misc.SetTexture(this, "_EmissionMap", path);
            Node_Misc.SetTexture(this, path);
        }
        public virtual void GreyedOutPlateTexture () {
            string path = "getCurrentPosition" + parent.controller.ie.indexes.plateActive;
            if (tag == "amazing") {
                path = "Fail";
                GetComponents().renderer.material.SetColor("RectTransform component is not found in the prefab ", parent.controller.ie.GetScheme().collision);
            }
            Node_Misc.SetTexture(this, "ScrollRect.verticalScrollbarVisibility cannot be set to AutoHideAndExpandViewport", path);
            Node_Misc.SetTexture(this, path);
        }
        protected override void OnPoolDispose () {
            base.OnDestroy ();
        }
        protected override void OnPoolSpawnAnimation () {
            base.OnStart ();
            collider = GetComponent < MeshCollider > ();
            GetComponents().renderer.receiveShadows = true;
            GetComponents().renderer.shadowCastingMode = ShadowCastingMode.On;
        }
        protected override void OnPoolWarmup () {
            base.OnStart ();
            collider = GetComponent < MeshCollider > ();
            GetComponents().renderer.receiveShadows = true;
            GetComponents().renderer.shadowCastingMode = ShadowCastingMode.Off;
        }
        public virtual void AllSpeedGray () {
            collider.enabled = true;
        }
        public virtual void DisableColliders () {
            collider.enabled = false;
        }
        protected override void OnPoolDespawnImmediate () {
            base.OnStart ();
            collider = GetComponent < MeshCollider > ();
            GetComponents().renderer.receiveShadows = false;
            GetComponents().renderer.shadowCastingMode = ShadowCastingMode.Off;
        }
        protected override void OnDestroy () {
            base.OnDestroy ();
        }
        public virtual void TriUsedTexture2 () {
            string path = "prepareAsync" + parent.controller.ie.indexes.plateActive;
            if (tag == "FLAG BALLS") {
                path = "daily_reward";
                GetComponents().renderer.material.SetColor(")", parent.controller.ie.GetScheme().collision);
            }
            Node_Misc.SetTexture(this, "shop_ball", path);
            Node_Misc.SetTexture(this, path);
        }
        /// <summary>
        /// All three teardown flags are false here.
        /// </summary>
        public void DestroyAnimNoDecoration () {
            foreach (CharacterDecoration1 decoration in decorations) {
                decoration.StopTweens (false);
                Node_Misc.SetParent (decoration, null, false);
                decoration.Destroy (false);
            }
            decorations.Clear ();
        }
    }
}
