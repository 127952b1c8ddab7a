/*
 * Ball reports collisions to its Character as failures. Each collision or trigger handler logs the
 * other object's tag. When that tag matches the handler's one literal and the controller is in the
 * handler's required state, it calls OnFail, unless character.ob is set. The remaining public
 * methods only switch the ball's collider on or off.
 */
using UnityEngine;

namespace Telretor.Application.Entities
{
    public class Ball : Element {
        /// <summary>
        /// Receives OnFail. Every handler checks character.ob first, so setting it blocks every
        /// failure path.
        /// </summary>
        public Character character;
        /// <summary>
        /// Toggled by each bool setter below, so it must be assigned before any of them runs.
        /// </summary>
        public Collider collider;
        /// <summary>
        /// The required controller state differs per handler. It is NONE here and in
        /// OnCollisionEnterEx and OnCollisionStayEx. It is SONG in OnCollisionExitAlt, REVIVE in
        /// OnCollisionExitEx, MORE in OnTriggerStayEx and GAME in OnCollisionEnter.
        /// </summary>
        protected override void OnCollisionStayAlt(Collision collision) {
            // Logs every tag, including tags that match no case and therefore cause nothing else.
            Debug.Log (collision.gameObject.tag);
            switch (collision.gameObject.tag) {
            case "android.media.SoundPool$OnLoadCompleteListener":
                if (controller.ik == Controller.e.NONE && !character.ob) {
                    character.OnFail (collision);
                }
                break;
            }
        }
        public Ball()
        {
        }
        /// <summary>
        /// This method and the other bool setters are interchangeable: each assigns its argument
        /// straight to collider.enabled.
        /// </summary>
        public void SetBallCollider(bool enable)
        {
            collider.enabled = enable;
        }
        protected override void OnCollisionEnterEx(Collision collision) {
            Debug.Log (collision.gameObject.tag);
            switch (collision.gameObject.tag) {
            case "Balls/":
                if (controller.ik == Controller.e.NONE && !character.ob) {
                    character.OnFail (collision);
                }
                break;
            }
        }
        public void SetBallCollider2(bool enable)
        {
            collider.enabled = enable;
        }
        public void SetEndCollider(bool b)
        {
            collider.enabled = b;
        }
        protected override void OnCollisionExitAlt(Collision collision) {
            Debug.Log (collision.gameObject.tag);
            switch (collision.gameObject.tag) {
            case "UpdateListView  Horizontal while loop ":
                if (controller.ik == Controller.e.SONG && !character.ob) {
                    character.OnFail (collision);
                }
                break;
            }
        }
        public void SetEndCollider1(bool enable)
        {
            collider.enabled = enable;
        }
        public void SetEndCollider2(bool enable)
        {
            collider.enabled = enable;
        }
        protected override void OnCollisionExitEx(Collision other) {
            Debug.Log (other.gameObject.tag);
            switch (other.gameObject.tag) {
            case "AndroidNativeAudio: resume(":
                if (controller.ik == Controller.e.REVIVE && !character.ob) {
                    character.OnFail (other);
                }
                break;
            }
        }
        public void SetEndCollider3(bool enable)
        {
            collider.enabled = enable;
        }
        protected override void OnCollisionStayEx(Collision collision) {
            Debug.Log (collision.gameObject.tag);
            switch (collision.gameObject.tag) {
            case "shop_platform":
                if (controller.ik == Controller.e.NONE && !character.ob) {
                    character.OnFail (collision);
                }
                break;
            }
        }
        public void SetEnd3(bool enable)
        {
            collider.enabled = enable;
        }
        /// <summary>
        /// Touching an object tagged "Fail" while the controller is in GAME state fails the
        /// character. Arch compares its own tag with the same literal when choosing textures.
        /// </summary>
        protected override void OnCollisionEnter(Collision collision) {
            Debug.Log (collision.gameObject.tag);
            switch (collision.gameObject.tag) {
            case "Fail":
                if (controller.ik == Controller.e.GAME && !character.ob) {
                    character.OnFail (collision);
                }
                break;
            }
        }
        /// <summary>
        /// Applies the same check as the other handlers, but requires the MORE state.
        /// </summary>
        protected override void OnTriggerStayEx(Collision other) {
            Debug.Log (other.gameObject.tag);
            switch (other.gameObject.tag) {
            case "Duration: ":
                if (controller.ik == Controller.e.MORE && !character.ob) {
                    character.OnFail (other);
                }
                break;
            }
        }
        public void SetSongStop(bool enable)
        {
            collider.enabled = enable;
        }
        public void SetSongPause(bool enable)
        {
            collider.enabled = enable;
        }
        public void EnableCollider(bool b)
        {
            collider.enabled = b;
        }
    }
}
