/*
 * Branch is an Element whose lifecycle and input hooks forward to base-class methods. Several
 * hooks also reparent it under the controller's content object, passing true or false as the last
 * flag. Hooks with empty bodies never call base, so the base behaviour for those events does not
 * run.
 */
using UnityEngine;

namespace Telretor.Application.Entities
{
    public class Branch : Element {
        protected override void OnDestroy() {
            base.OnDestroy ();
        }
        protected override void OnFullDelta() {
            base.OnUpDelta ();
        }
        /// <summary>
        /// Runs the base despawn logic, then reparents under content with false, just as
        /// OnPoolDespawn does.
        /// </summary>
        protected override void OnDragEnd() {
            base.OnPoolDespawn ();
            Node_Misc.SetParent (this, controller.ie.content, false);
        }
        protected override void OnPoolSpawn() {
            base.OnPoolSpawn ();
            Node_Misc.SetParent (this, controller.ie.content, true);
        }
        protected override void OnDragStart() {
            base.OnUpDelta ();
        }
        /// <summary>
        /// This empty override means the base OnPullStart never runs for a Branch, and the same
        /// holds for OnPressStart, OnReleaseDelta and OnHoldStart.
        /// </summary>
        protected override void OnPullStart() {
            
        }
        protected override void OnPinchStart() {
            base.OnDropStart ();
            Node_Misc.SetParent (this, controller.ie.content, false);
        }
        protected override void OnPressStart() {
            
        }
        protected override void OnRemove() {
            base.OnDestroy ();
        }
        protected override void OnReleaseDelta() {
            
        }
        /// <summary>
        /// Does the same as OnPoolSpawn: runs the base spawn logic, then reparents under content
        /// with true.
        /// </summary>
        protected override void OnPointUpStartMain() {
            base.OnPoolSpawn ();
            Node_Misc.SetParent (this, controller.ie.content, true);
        }
        /// <summary>
        /// A click destroys the branch through the base destroy logic, as OnRemove and OnDestroy
        /// also do.
        /// </summary>
        protected override void OnClickStart() {
            base.OnDestroy ();
        }
        protected override void OnPoolDespawn() {
            base.OnPoolDespawn ();
            Node_Misc.SetParent (this, controller.ie.content, false);
        }
        protected override void OnLeftDelta() {
            base.OnUpDelta ();
        }
        protected override void OnHoldStart() {
            
        }
        protected override void OnSwipeEnd() {
            base.OnDropEnd ();
        }
        protected override void OnTapEnd() {
            base.OnUpDelta ();
        }
    }
}
