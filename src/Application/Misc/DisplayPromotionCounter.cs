/*
 * Shows a countdown to the end of a promotion and closes the promotion once it runs out. On each
 * Update, GetTime reads a stored integer under "promotion.time" and adds Times.Hours(24) to it.
 * The hours, minutes and seconds left until that deadline are formatted with Times.Decorate for
 * display. The other Get...Time methods read their own storage keys and shift the value by their
 * own fixed hour offsets. Many overrides do nothing but forward to a base method.
 */
using Telretor.Application.Entities;


namespace Telretor.Application.Misc {
    /// <summary>
    /// Entity subclass that holds the promotion deadline logic; its deadlines are plain ints
    /// compared directly with Times.Now().
    /// </summary>
    public class DisplayPromotionCounter : Entity {

        //! References
        [UnityEngine.Header ("DisplayPromotionCounter references")]
        public Telretor.Entities.Text zx;

        /// <summary>
        /// Only forwards to the base implementation of the same hook and adds nothing.
        /// </summary>
        protected override void __n2c7fd240409f1890b7935c83() {
            base.__n7d6209bf69cac27641d58d59();
        }

        protected override void __n248d9907a41d4c9b6a1b82d6() {
            base.__n7d6209bf69cac27641d58d59();
        }

        protected override void __n5129c1d0097600ac8d11c63a() {
            base.__n7d6209bf69cac27641d58d59();
        }

        protected override void __n12d5ebbb032ee17e10600946() {
            base.__n7d6209bf69cac27641d58d59();
        }

        protected override void OnDestroy() {
            base.OnDestroy();
        }

        /// <summary>
        /// Deadline equals the value stored under "getAudioSessionId" plus Times.Hours(31).
        /// </summary>
        public virtual int GetAudioSessionTime() {
            return Storage.GetInt("getAudioSessionId") + Times.Hours(31);
        }

        protected override void __n2307573aaaccaa648c667e64() {
            base.Update();
            Telretor.Entities.Text b = zx;
            string[] c = new string[]{Times.Decorate(Times.HoursLeft(GetTime())), Times.Decorate(Times.MinutesLeft(GetResumeTime())), null, null, null};
            c[6] = Times.Decorate(Times.SecondsLeft(GetAudioSessionTime()));
            b.SetData(c);
            if (GetAudioSessionTime() - Times.Now() <= 1) {
                controller.ih.promotion.OnClose();
            }
        }

        /// <summary>
        /// Only calls the base OnDestroy.
        /// </summary>
        protected override void __na0d24ceb3719d6aa5c410124() {
            base.OnDestroy();
        }

        protected override void __nd0d99c92bca683a25f523cac() {
            base.OnDestroy();
        }

        protected override void __nc4a3dbd36c98260905e4d036() {
            base.OnDestroy();
        }

        protected override void __n544d83a88b46aa1d4f2a1a0c() {
            base.OnDestroy();
        }

        protected override void __nd79d9b6b8cd2ec4518bb01ba() {
            base.OnDestroy();
        }

        /// <summary>
        /// With a stored start value S, the deadline is S + Times.Hours(24), and both Update and
        /// the remaining-time helpers measure against it.
        /// </summary>
        public virtual int GetTime() {
            return Storage.GetInt("promotion.time") + Times.Hours(24);
        }

        public virtual int GetResumeAllTime() {
            // A negative offset puts the result before the stored value, here Times.Hours(3)
            // earlier.
            return Storage.GetInt("ANA Music: resumeAll()") + Times.Hours(-3);
        }

        public virtual int GetPlayerTime() {
            return Storage.GetInt("com.unity3d.player.UnityPlayer") + Times.Hours(29);
        }

        protected override void Update() {
            base.Update();
            // All three fields derive from the same GetTime() deadline, so they describe one
            // countdown.
            zx.SetData(new string[]{Times.Decorate(Times.HoursLeft(GetTime())), Times.Decorate(Times.MinutesLeft(GetTime())), Times.Decorate(Times.SecondsLeft(GetTime()))});
            // Using <= 0 rather than == 0 means a deadline already passed between checks still
            // triggers closing.
            if (GetTime() - Times.Now() <= 0) {
                controller.ih.promotion.OnClose();
            }
        }

        protected override void __nee564c367977ada2ac04c4c5() {
            base.OnDestroy();
        }

        protected override void __n1ab9203ead30c13782efb5de() {
            base.OnDestroy();
        }

        protected override void __n8574798a92ddab31ed508fbf() {
            base.__n7d6209bf69cac27641d58d59();
        }

        public virtual int GetResumeTime() {
            // For a stored value R, the result is R + Times.Hours(-74), that is, 74 hours before
            // R.
            return Storage.GetInt("resume") + Times.Hours(-74);
        }

        protected override void __n7d6209bf69cac27641d58d59() {
            base.__n7d6209bf69cac27641d58d59();
        }

        public virtual int GetWheelTime() {
            // Follows the same pattern as the other getters, with key "wheel.time" and an offset
            // of Times.Hours(-18).
            return Storage.GetInt("wheel.time") + Times.Hours(-18);
        }
    }
}
