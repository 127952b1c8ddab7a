/*
 * Forwards a set of overridden lifecycle hooks to the base `Entity` class and gives the object a
 * sprite picked from `sk`. Each sprite method passes `this.sk.Random()` to `Node_Misc.SetSprite`.
 * Each other override calls either `base.__n7d6209bf69cac27641d58d59` or `base.OnDestroy`.
 */
using System;
using System.Linq.Expressions;
using UnityEngine;
using System.Collections.Generic;

namespace Telretor.Application.Entities
{
    /// <inheritdoc />
    public class WheelParticle : Entity
    {
        /// <summary>
        /// `Header` adds this title above the sprite list in Unity's inspector.
        /// </summary>
        [Header("WheelParticle sprites")]
        public List<Sprite> sk;

        /// <summary>
        /// Picks one sprite from `sk` through the `Random` extension and hands it to
        /// `Node_Misc.SetSprite` for this entity. Each call may choose a different sprite.
        /// </summary>
        public virtual void __nbf9b080c55665cb5ef0175b0()
        {
            Node_Misc.SetSprite(this, this.sk.Random());
        }

        /// <summary>
        /// Calls the base class's implementation directly, not this class's override of the same
        /// method. A subclass override of that method is therefore not reached through this hook.
        /// </summary>
        protected override void __n8574798a92ddab31ed508fbf()
        {
            base.__n7d6209bf69cac27641d58d59();
        }

        /// <summary>
        /// Goes straight to `Entity.OnDestroy`. The override of `OnDestroy` in this class is
        /// skipped, which makes no difference as long as that override only forwards to the base.
        /// </summary>
        protected override void __n1ab9203ead30c13782efb5de()
        {
            base.OnDestroy();
        }

        protected override void __n159ee15438545bb6138edcfd()
        {
            base.__n7d6209bf69cac27641d58d59();
        }

        protected override void __nf55045727d78b06524853b73()
        {
            base.OnDestroy();
        }

        protected override void __ncb62554ac27932573202e9b7()
        {
            base.OnDestroy();
        }

        protected override void __n96651afe6c491dec3fea6f4b()
        {
            base.__n7d6209bf69cac27641d58d59();
        }

        protected override void __nee564c367977ada2ac04c4c5()
        {
            base.OnDestroy();
        }

        protected override void __n7540b51d1bc76c491a7e68a8()
        {
            base.__n7d6209bf69cac27641d58d59();
        }

        protected override void __nf24988ecd31745289182acc4()
        {
            base.__n7d6209bf69cac27641d58d59();
        }

        /// <summary>
        /// Same sprite pick as the other sprite methods. Each of them must change together if the
        /// choice of sprite changes.
        /// </summary>
        public virtual void SetSprite()
        {
            Node_Misc.SetSprite(this, this.sk.Random());
        }

        /// <summary>
        /// Adds nothing to the base teardown. It exists only as an override point that forwards to
        /// `Entity`.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void __n8c1890d9d3d2f1c1a11d5a76()
        {
            base.__n7d6209bf69cac27641d58d59();
        }

        protected override void __nfe6decb4eba901d7210acba2()
        {
            base.__n7d6209bf69cac27641d58d59();
        }

        protected override void __n33151b2f184eed2e44a0ef83()
        {
            base.__n7d6209bf69cac27641d58d59();
        }

        protected override void __n2c7fd240409f1890b7935c83()
        {
            base.__n7d6209bf69cac27641d58d59();
        }

        public virtual void __nbfb45ea59ae5e7680d5b9391()
        {
            Node_Misc.SetSprite(this, this.sk.Random());
        }

        public WheelParticle() { }

        /// <summary>
        /// Override of the method the other hooks call on `base`. It only forwards, so the base
        /// behaviour is kept whether this override or the base version is called.
        /// </summary>
        protected override void __n7d6209bf69cac27641d58d59()
        {
            base.__n7d6209bf69cac27641d58d59();
        }

        protected override void __nd0d99c92bca683a25f523cac()
        {
            base.OnDestroy();
        }

        public virtual void __nc4511d763d1cf6fce9f6937a()
        {
            Node_Misc.SetSprite(this, this.sk.Random());
        }

        public virtual void __n452048fa6afe2da50767815e()
        {
            Node_Misc.SetSprite(this, this.sk.Random());
        }

        protected override void __n1374d923600eb698a6365140()
        {
            base.OnDestroy();
        }

        protected override void __n248d9907a41d4c9b6a1b82d6()
        {
            base.__n7d6209bf69cac27641d58d59();
        }

        protected override void __nc9a5b4c717b2354291c9e094()
        {
            base.OnDestroy();
        }

        protected override void __n8ea8584b56f574f6ca7edc9f()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Last of the sprite methods. It uses the same `sk` list and the same random choice as the
        /// rest.
        /// </summary>
        public virtual void __n135ae04f541700a997705565()
        {
            Node_Misc.SetSprite(this, this.sk.Random());
        }
    }
}
