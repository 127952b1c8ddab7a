/*
 * Holds a node and a text reference for a currency display but adds no behaviour of its own. Every
 * override only forwards to a base method, either the one named __n7d6209bf69cac27641d58d59 or
 * OnDestroy.
 */
using ControllerDataServer.Structure;
using UnityEngine;
using UnityEngine.Serialization;

namespace Telretor.Application.Misc{
    public class DisplayCurrency:Telretor.Application.Entities.Entity{
        [Header("DisplayCurrency references")]
        [FormerlySerializedAs("xy")]
        public Node node;

        [FormerlySerializedAs("xz")]
        public Telretor.Entities.Text text;

        /// <summary>
        /// This override and the six after it all run the same base step, so whichever of these
        /// hooks fires, the result matches calling that one base method.
        /// </summary>
        protected override void __n7d6209bf69cac27641d58d59(){
            base.__n7d6209bf69cac27641d58d59 ( );
        }

        protected override void __n248d9907a41d4c9b6a1b82d6(){
            base.__n7d6209bf69cac27641d58d59 ( );
        }

        protected override void __nfe6decb4eba901d7210acba2(){
            base.__n7d6209bf69cac27641d58d59 ( );
        }

        protected override void __n33151b2f184eed2e44a0ef83(){
            base.__n7d6209bf69cac27641d58d59 ( );
        }

        protected override void __n5129c1d0097600ac8d11c63a(){
            base.__n7d6209bf69cac27641d58d59 ( );
        }

        protected override void __n48a416c2572755bcab70aad3(){
            base.__n7d6209bf69cac27641d58d59 ( );
        }

        protected override void __n6c87931db978897ea6e2aab0(){
            base.__n7d6209bf69cac27641d58d59 ( );
        }

        /// <summary>
        /// When destroying the object
        /// </summary>
        protected override void OnDestroy(){
            base.OnDestroy ( );
        }

        /// <summary>
        /// These five hooks all run the base OnDestroy, so each carries out the same base logic as
        /// the OnDestroy override above whenever it is triggered.
        /// </summary>
        protected override void __n8ea8584b56f574f6ca7edc9f(){
            base.OnDestroy ( );
        }

        protected override void __nc4a3dbd36c98260905e4d036(){
            base.OnDestroy ( );
        }

        protected override void __nf55045727d78b06524853b73(){
            base.OnDestroy ( );
        }

        protected override void __nb847da1bdeac97b7d1d12961(){
            base.OnDestroy ( );
        }

        protected override void __nb4e9911b4464ace1e01759c3(){
            base.OnDestroy ( );
        }
    }
}
