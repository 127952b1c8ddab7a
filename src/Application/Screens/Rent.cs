/*
 * Defines a screen that adds no behaviour of its own. CustomShow and CustomHide return false
 * without running tweens, and OnShow and OnHide only call the base class. Every remaining override
 * either returns a fixed boolean or calls base.OnShow or base.OnHide. Its Buttons and Texts
 * structs have no fields, so the serialized references hold nothing.
 */
using UnityEngine;
using DG.Tweening;
using Telretor.Entities;
using UnityEngine.UI;
using UnityEngine.Assertions;
using UnityEngine.SceneManagement;
using UnityEngine.Assertions.Must;
using Telretor.Stemming;

namespace Telretor.Application.Screens
{
    public class Rent : Screen
    {
        #region Properties

        [Header("Rent references")]
        public Buttons buttons;
        public Texts texts;
        #endregion
        #region Methods

        /// <summary>
        /// These boolean overrides read no state, so each one gives the base class the same answer
        /// on every call.
        /// </summary>
        public override bool __n3f8dd9d9956cb56088e6d414()
        {
            return true;
        }
        public override void __n020407896ef1a14107085fd7()
        {
            base.OnShow();
        }
        /// <summary>
        /// Returns false and starts no animation, whereas Prepare and Promotion return true after
        /// queuing a finish callback.
        /// </summary>
        public override bool CustomHide()
        {
            return false;
        }
        public override bool __na996006ac399c44f1712e6db()
        {
            return true;
        }
        /// <summary>
        /// Returns false like Prepare's CustomShow, but creates no buttons or tweens.
        /// </summary>
        public override bool CustomShow()
        {
            return false;
        }
        public override bool __naf0074cfd9271947727634be()
        {
            return true;
        }
        public override void OnHide()
        {
            base.OnHide();
        }
        public override bool __n237097b3322d69b62aab980d()
        {
            return false;
        }
        public override void __nf4cb8dae57217edeb88bf9d6()
        {
            base.OnHide();
        }
        public override void __n0cc3605bef3f5bac8cba66b7()
        {
            base.OnHide();
        }
        public override void __n7ebc5007cd96454d5ba840ea()
        {
            base.OnShow();
        }
        public override bool __nf1ea0da5486a6633e2f3ffc2()
        {
            return true;
        }
        public override bool __n54bf46bf1032f50d9f75b8e3()
        {
            return false;
        }
        public override void __n6d0f9ec52e78509c829f80ae()
        {
            base.OnShow();
        }
        public override void __n7f9a22815fa4b6dc44a9ad5f()
        {
            base.OnHide();
        }
        public override void __n52d383b7587d1677ea9a3cb2()
        {
            base.OnHide();
        }
        public override bool __n440a3e8fbc310eda2b2231b9()
        {
            return false;
        }
        public override void OnShow()
        {
            base.OnShow();
        }
        public Rent()
        {
        }
        public override void __nc3912babb26084bc80eadab7()
        {
            base.OnHide();
        }
        public override bool __n8535fb5ed540f052a8e6acfe()
        {
            return false;
        }
        public override void __n934a86d838c94f738b8fb50c()
        {
            base.OnShow();
        }
        public override bool __n1f15ea98f14c0fd0addfa122()
        {
            return false;
        }
        public override void __ne76b03aec9d0b64cc6b55923()
        {
            base.OnHide();
        }
        public override void __n9d68507b6ba3972d68fe5f39()
        {
            base.OnHide();
        }
        public override void __n663a844fbabde3ab5e64c0de()
        {
            base.OnHide();
        }
        #endregion

        /// <summary>
        /// Empty, so the buttons field has nothing to assign in the inspector.
        /// </summary>
        [System.Serializable]
        public struct Buttons
        {
        }

        [System.Serializable]
        public struct Texts
        {
        }
    }
}
