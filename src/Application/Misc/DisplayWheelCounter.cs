/*
 * Shows a countdown on the aet text and resets the wheel once a stored time is reached. Each
 * override that calls base.Update reads int values from Storage through the getters, turns them
 * into hours, minutes or seconds left with Times, and writes the decorated strings to aet. When
 * the chosen value minus Times.Now() falls to its threshold, and neither the wheel's adb nor this
 * entity has a tween under the name looked up, it calls controller.ih.wheel.OnReset(). The other
 * overrides only forward to base.OnDestroy or base.__n7d6209bf69cac27641d58d59.
 */
using Telretor.Application.Definitions;
using Telretor.Application.Entities;
using Telretor.Entities;


namespace Telretor.Application.Misc
{
    public class DisplayWheelCounter : Entity
    {
        /// <summary>
        /// Receives the countdown strings. SetData is given three or five slots, and some of them
        /// are null.
        /// </summary>
        [UnityEngine.Header("DisplayWheelCounter references")]
        public Text aet;
        protected override void __nfe6decb4eba901d7210acba2()
        {
            base.__n7d6209bf69cac27641d58d59();
        }
        public virtual int __n25193267684ef6ce8d648e6d()
        {
            return Storage.GetInt("values.score.best");
        }
        protected override void __naf0093ce8cbd330227f497e0()
        {
            base.Update();
            aet.SetData(Times.Decorate(Times.MinutesLeft(__ncc585818e65c1e47703143dd())), Times.Decorate(Times.HoursLeft(GetTime())), null, null, Times.Decorate(Times.SecondsLeft(__n544afb160fa60af9ab5d830f())));
            // Uses a threshold of <= 1 rather than Update's <= 0, so this variant resets one unit
            // before the stored time.
            if (GetTime() - Times.Now() <= 1) {
                if (controller.ih.wheel.wheel.adb.GetTween("release") == null && this.GetTween("jar:file://") == null) {
                    controller.ih.wheel.OnReset();
                }
            }
        }

        protected override void __ncb62554ac27932573202e9b7()
        {
            base.OnDestroy();
        }
        /// <summary>
        /// Read from Storage on every call, so Update reads it four times per pass. It is
        /// subtracted directly from Times.Now(), so both values must be in the same units.
        /// </summary>
        public virtual int GetTime()
        {
            return Storage.GetInt("wheel.time");
        }
        protected override void __nb0d8975b5087ae19a5435329()
        {
            base.Update();
            aet.SetData(Times.Decorate(Times.MinutesLeft(GetTime())), null, null, null, Times.Decorate(Times.SecondsLeft(__ncc585818e65c1e47703143dd())));
            if (__ncc585818e65c1e47703143dd() - Times.Now() <= 0) {
                if (controller.ih.wheel.wheel.adb.GetTween("Done!") == null && this.GetTween("autoPause") == null) {
                    controller.ih.wheel.OnReset();
                }
            }
        }
        protected override void __neb7f112e7770032b9fde70f0()
        {
            base.Update();
            aet.SetData(Times.Decorate(Times.HoursLeft(__nedb1cd91c23b3067730f5945())), Times.Decorate(Times.MinutesLeft(__na1992655f26189ea5442d162())), Times.Decorate(Times.SecondsLeft(__nedb1cd91c23b3067730f5945())));
            if (__n25193267684ef6ce8d648e6d() - Times.Now() <= 1) {
                if (controller.ih.wheel.wheel.adb.GetTween("update.store.1.1") == null && this.GetTween("store.element.{0}.{1}.state") == null) {
                    controller.ih.wheel.OnReset();
                }
            }
        }
        /// <summary>
        /// Several variants use this one value both as the time they display and as the deadline
        /// for the reset.
        /// </summary>
        public virtual int __ncc585818e65c1e47703143dd()
        {
            return Storage.GetInt("openFd");
        }

        protected override void __n1374d923600eb698a6365140()
        {
            base.OnDestroy();
        }
        public virtual int __na1992655f26189ea5442d162()
        {
            return Storage.GetInt("structure.applications");
        }
        protected override void __n159ee15438545bb6138edcfd()
        {
            base.__n7d6209bf69cac27641d58d59();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        protected override void __nf24988ecd31745289182acc4()
        {
            base.__n7d6209bf69cac27641d58d59();
        }
        public virtual int __n544afb160fa60af9ab5d830f()
        {
            return Storage.GetInt("Load");
        }
        protected override void __n7b13549a1de090c347f30e7f()
        {
            base.Update();
            aet.SetData(Times.Decorate(Times.HoursLeft(__ncc585818e65c1e47703143dd())), Times.Decorate(Times.MinutesLeft(__n544afb160fa60af9ab5d830f())), Times.Decorate(Times.SecondsLeft(__nedb1cd91c23b3067730f5945())));
            if (__n544afb160fa60af9ab5d830f() - Times.Now() <= 0) {
                if (controller.ih.wheel.wheel.adb.GetTween(", ") == null && this.GetTween("file:///") == null) {
                    controller.ih.wheel.OnReset();
                }
            }
        }
        /// <summary>
        /// Writes hours, minutes and seconds left, all taken from GetTime(). It resets when that
        /// time is reached and no tween named "animation" exists, which is the name OnAction gives
        /// adb's sequence, so a running spin blocks the reset. Example: GetTime() 1000 and Now 1000
        /// gives 0, which resets; Now 999 gives 1, which does not. Past the deadline OnReset
        /// repeats on each pass until the stored time changes.
        /// </summary>
        protected override void Update()
        {
            base.Update();
            aet.SetData(Times.Decorate(Times.HoursLeft(GetTime())), Times.Decorate(Times.MinutesLeft(GetTime())), Times.Decorate(Times.SecondsLeft(GetTime())));
            if (GetTime() - Times.Now() <= 0 && controller.ih.wheel.wheel.adb.GetTween("animation") == null && this.GetTween("animation") == null) {
                controller.ih.wheel.OnReset();
            }
        }
        protected override void __nee564c367977ada2ac04c4c5()
        {
            base.OnDestroy();
        }
        protected override void __n8c1890d9d3d2f1c1a11d5a76()
        {
            base.__n7d6209bf69cac27641d58d59();
        }
        public virtual int __nedb1cd91c23b3067730f5945()
        {
            return Storage.GetInt("wonderful");
        }
        protected override void __n8ea8584b56f574f6ca7edc9f()
        {
            base.OnDestroy();
        }
        /// <summary>
        /// Adds nothing to the base step, and the other reset overrides here call the base version
        /// directly rather than this one.
        /// </summary>
        protected override void __n7d6209bf69cac27641d58d59()
        {
            base.__n7d6209bf69cac27641d58d59();
        }
        protected override void __n12d5ebbb032ee17e10600946()
        {
            base.__n7d6209bf69cac27641d58d59();
        }
        protected override void __nffd3c62a726c1bafae8b565c()
        {
            base.Update();
            aet.SetData(Times.Decorate(Times.HoursLeft(__ncc585818e65c1e47703143dd())), Times.Decorate(Times.MinutesLeft(__n25193267684ef6ce8d648e6d())), Times.Decorate(Times.SecondsLeft(GetTime())));
            if (__ncc585818e65c1e47703143dd() - Times.Now() <= 0 && controller.ih.wheel.wheel.adb.GetTween("missions.{0}.values.plays") == null && this.GetTween("Normal") == null) {
                controller.ih.wheel.OnReset();
            }
        }
        protected override void __n271379d8d84dc9d1c7da442b()
        {
            base.OnDestroy();
        }
    }
}
