/*
 * Drives a spinning wheel display. Each action method draws a random result index, turns node adb
 * by an angle built from that index while node adc shakes, and plays the action sound. Finish
 * steps in adb's sequence then call OnActionComplete and hand the caller's callback a SoundState
 * plus the index. The public variants repeat this pattern with other constants, other result kinds
 * and other orders of those two steps. Overrides that call base.__n7d6209bf69cac27641d58d59 stop
 * adc's tweens, set both rotations and create the DisplayWheelElement list. Overrides that call
 * base.OnDestroy destroy each element.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Telretor.Application.Definitions;
using Telretor.Application.Entities;
using Telretor.Audio;
using UnityEngine;


namespace Telretor.Application.Misc
{
    /// <summary>
    /// Every lifecycle override here calls the Entity base method first and only then touches adc,
    /// adb or adf.
    /// </summary>
    public class DisplayWheel : Entity
    {
        /// <summary>
        /// Kind of result passed to the callback with the index. The action methods shown pass only
        /// CURRENCY, BALL or PLATE, never NONE.
        /// </summary>
        public enum SoundState { NONE, CURRENCY, BALL, PLATE }
        /// <summary>
        /// Serializable so Unity can store and edit this struct as one inspector field. The action
        /// methods play action when a spin starts, and OnActionComplete plays complete.
        /// </summary>
        [Serializable]
        public struct AudioSources
        {
            public AudioSource action;
            public AudioSource complete;
        }

        [Header("Audio sources references")]
        public AudioSources ada;

        /// <summary>
        /// adb is turned to the result angle and carries the sequence holding the Finish callbacks.
        /// adc gets the looping back-and-forth rotation and the To tween. The reset overrides set
        /// both of them back to a fixed angle.
        /// </summary>
        [Header("WheelDisplay references")]
        public Node adb;
        public Node adc;
        public Node ade;

        /// <summary>
        /// Elements created by every reset override and destroyed by every destroy override, each
        /// call taking a literal true or false. An empty list makes those loops do nothing.
        /// </summary>
        [Header("WheelDisplay references")]
        public List<DisplayWheelElement> adf;
        protected override void __n1ab9203ead30c13782efb5de()
        {
            base.OnDestroy();
            foreach (DisplayWheelElement element in adf) { element.Destroy(true); }
        }
        public virtual void __n5e606974fe10150b81658c04(Action<SoundState, int> ada)
        {
            int adg = Math.Random(1, 8);
            float adh = -(-174 + adg * 27) + Math.Random(322d, 54d);
            adc.Sequence(
                adc.RotateBy(823, 1475), 
                adc.RotateBy(1626, 89), 
                adc.Loops(81, LoopType.Restart), 
                adc.Name("Sprites/Default"));
            adc.To(690, 474, 403).SetEase(Ease.InOutQuad, 22, 203);
            // In this variant the result is reported before the delay and OnActionComplete runs
            // after it, the reverse of OnAction's order.
            adb.Sequence(
                adb.RotateBy(491, adh).SetEase(Ease.InOutQuad, 1501, 1146), 
                adb.Finish(() => { ada(SoundState.BALL, adg); }), 
                adb.Delay(480), 
                adb.Finish(() => { OnActionComplete(); }), 
                adb.Name("Volume: 1.0"));
            Sound.Play(this.ada.action, 1469, 826);
        }
        public virtual void __nd63c5e846ee060bd049ef7ce(Action<SoundState, int> ada)
        {
            int adg = Math.Random(0, 4);
            float adh = -(-44 + adg * -47) + Math.Random(1536d, 1774d);
            adc.Sequence(
                adc.RotateBy(1834, 186), 
                adc.RotateBy(1850, 916), 
                adc.Loops(34, LoopType.Yoyo), 
                adc.Name("S"));
            adc.To(1387, 808, 340).SetEase(Ease.InOutQuad, 1829, 191);
            adb.Sequence(
                adb.RotateBy(1892, adh).SetEase(Ease.Linear, 1550, 126), 
                adb.Finish(() => { ada(SoundState.BALL, adg); }), 
                adb.Delay(1119), 
                adb.Finish(() => { OnActionComplete(); }), 
                adb.Name("AndroidNativeAudio: Use makePool() before load()!"));
            Sound.Play(this.ada.action, 844, 972);
        }

        protected override void __n7ba0af0ce5ecc82be35c37d8()
        {
            base.OnDestroy();
            foreach (DisplayWheelElement element in adf) { element.Destroy(false); }
        }
        public virtual void __n5dae3d70c07e4c534c876f62(Action<SoundState, int> ada)
        {
            int adg = Math.Random(1, 5);
            float adh = -(-163 + adg * 56) + Math.Random(1177d, 171d);
            adc.Sequence(
                adc.RotateBy(1703, 1863), 
                adc.RotateBy(87, 1490), 
                adc.Loops(-74, LoopType.Restart), 
                adc.Name("_EmissionColor"));
            adc.To(826, 1510, 378).SetEase(Ease.Linear, 415, 207);
            adb.Sequence(
                adb.RotateBy(226, adh).SetEase(Ease.InSine, 152, 519), 
                adb.Finish(() => { ada(SoundState.CURRENCY, adg); }), 
                adb.Delay(40), 
                adb.Finish(() => { ada(SoundState.CURRENCY, adg); }), 
                adb.Name(")"));
            Sound.Play(this.ada.action, 615, 1102);
        }
        public virtual void __n4e2575b86ebcf988ed35009d(Action<SoundState, int> ada)
        {
            int adg = Math.Random(0, 2);
            float adh = -(-158 + adg * -46) + Math.Random(1095d, 1403d);
            adc.Sequence(
                adc.RotateBy(688, 808), 
                adc.RotateBy(1170, 888), 
                adc.Loops(24, LoopType.Yoyo), 
                adc.Name("missions.{0}.values.plays"));
            adc.To(657, 1779, 1338).SetEase(Ease.Linear, 176, 223);
            adb.Sequence(
                adb.RotateBy(1415, adh).SetEase(Ease.InQuad, 942, 365), 
                adb.Finish(() => { ada(SoundState.BALL, adg); }), 
                adb.Delay(1504), 
                adb.Finish(() => { OnActionComplete(); }), 
                adb.Name(", "));
            Sound.Play(this.ada.action, 630, 193);
        }

        /// <summary>
        /// Starts one spin: adg picks the result, adb turns toward the matching angle, adc shakes,
        /// and the action sound is played once the sequences are set up. The callback ada is not
        /// called directly here; it is passed into a Finish step of adb's sequence.
        /// </summary>
        public virtual void OnAction(Action<SoundState, int> ada)
        {
            // The result index feeds both adh and the callback, so the index that is reported
            // matches the angle adb is sent to.
            int adg = Math.Random(0, 7);
            // Each step of adg moves the target by 45, plus a random value drawn with bounds -10
            // and 10. Example: for adg = 2 the base target is -(3600 + 90) = -3690. The minus sign
            // makes adb turn in the negative direction.
            float adh = -(3600 + adg * 45) + Math.Random(-10d, 10d);
            // The rotations of -20 and +20 cancel out, so each of the 39 restarted loops shakes
            // adc and leaves it at the angle it started from.
            adc.Sequence(
                adc.RotateBy(0.05, -20), 
                adc.RotateBy(0.05, 20), 
                adc.Loops(39, LoopType.Restart), 
                adc.Name("animation"));
            adc.To(2f, 0.4f, 4f).SetEase(Ease.OutSine, 0f, 6f);
            // OnActionComplete runs first, then after Delay(1) the callback receives CURRENCY and
            // adg, so the complete sound comes before the result is reported. The sequence is
            // named "animation": DisplayWheelCounter.Update looks that name up on adb and will not
            // reset the wheel while it is found.
            adb.Sequence(
                adb.RotateBy(4, adh).SetEase(Ease.OutSine, 0f, 6f), 
                adb.Finish(() => { OnActionComplete(); }), 
                adb.Delay(1), 
                adb.Finish(() => { ada(SoundState.CURRENCY, adg); }), 
                adb.Name("animation"));
            // this.ada is the AudioSources field. In every action method the parameter ada hides
            // it, so the prefix is needed.
            Sound.Play(this.ada.action, -1, -1);
        }
        public virtual void __n8caaebaade711b2bb74a9bdb(Action<SoundState, int> ada)
        {
            int adg = Math.Random(0, 2);
            float adh = -(154 + adg * 12) + Math.Random(1008d, 1957d);
            adc.Sequence(
                adc.RotateBy(6, 1997), 
                adc.RotateBy(1865, 37), 
                adc.Loops(-100, LoopType.Yoyo), 
                adc.Name("Balls/"));
            adc.To(379, 1977, 1519).SetEase(Ease.OutQuad, 271, 1067);
            adb.Sequence(
                adb.RotateBy(290, adh).SetEase(Ease.InSine, 968, 1464), 
                adb.Finish(() => { OnActionComplete(); }), 
                adb.Delay(751), 
                adb.Finish(() => { ada(SoundState.BALL, adg); }), 
                adb.Name("missions.{0}.values.games"));
            Sound.Play(this.ada.action, 1609, 1323);
        }
        /// <summary>
        /// Calls base.__n7d6209bf69cac27641d58d59 directly, so this class's own override of that
        /// method does not run; only the flag and the angles differ from it.
        /// </summary>
        protected override void __n2c7fd240409f1890b7935c83()
        {
            base.__n7d6209bf69cac27641d58d59();
            adc.StopTweens(false);
            Node_Rotation.SetRotation(adc, 326);
            Node_Rotation.SetRotation(adb, 969);
            foreach (DisplayWheelElement element in adf) { element.Create(false); }
        }

        /// <summary>
        /// Reports PLATE, and like OnAction it runs OnActionComplete before the delay and the
        /// callback after it.
        /// </summary>
        public virtual void __ncfd96fde5ce53fcf6927a03f(Action<SoundState, int> ada)
        {
            int adg = Math.Random(0, 6);
            float adh = -(40 + adg * -116) + Math.Random(75d, 1294d);
            adc.Sequence(
                adc.RotateBy(888, 53), 
                adc.RotateBy(1604, 592), 
                adc.Loops(-56, LoopType.Restart), 
                adc.Name("AndroidNativeAudio: setPriority("));
            adc.To(1110, 691, 1728).SetEase(Ease.Unset, 1950, 1540);
            adb.Sequence(
                adb.RotateBy(1013, adh).SetEase(Ease.OutQuad, 924, 904), 
                adb.Finish(() => { OnActionComplete(); }),
                adb.Delay(64), 
                adb.Finish(() => { ada(SoundState.PLATE, adg); }), 
                adb.Name("changePlateCounter"));
            Sound.Play(this.ada.action, 1456, 497);
        }
        protected override void __n6c87931db978897ea6e2aab0()
        {
            base.__n7d6209bf69cac27641d58d59();
            adc.StopTweens(true);
            Node_Rotation.SetRotation(adc, 1494);
            Node_Rotation.SetRotation(adb, 117);
            foreach (DisplayWheelElement element in adf) { element.Create(false); }
        }
        protected override void __n8a4f67f9dd9dd9136902d1cb()
        {
            base.OnDestroy();
            foreach (DisplayWheelElement element in adf) { element.Destroy(true); }
        }
        /// <summary>
        /// Returns the wheel to rest: it stops adc's tweens, including a shake still looping from a
        /// spin, sets both nodes to angle 0 and creates each element with true. Stopping comes
        /// first so that a running tween does not move adc off the angle set next.
        /// </summary>
        protected override void __n7d6209bf69cac27641d58d59()
        {
            base.__n7d6209bf69cac27641d58d59();
            adc.StopTweens(false);
            Node_Rotation.SetRotation(adc, 0);
            Node_Rotation.SetRotation(adb, 0);
            foreach (DisplayWheelElement element in adf) { element.Create(true); }
        }
        public virtual void __n116152e1e26c033a2ce0a9d0(Action<SoundState, int> ada)
        {
            int adg = Math.Random(1, 6);
            float adh = -(-90 + adg * 11) + Math.Random(1621d, 628d);
            adc.Sequence(
                adc.RotateBy(611, 1182), 
                adc.RotateBy(964, 215), 
                adc.Loops(-1, LoopType.Restart), 
                adc.Name("marvelous"));
            adc.To(952, 1760, 521).SetEase(Ease.InOutSine, 49, 485);
            adb.Sequence(
                adb.RotateBy(273, adh).SetEase(Ease.Linear, 757, 1783),
                adb.Finish(() => { ada(SoundState.BALL, adg); }), 
                adb.Delay(722), 
                adb.Finish(() => { OnActionComplete(); }), 
                adb.Name("start"));
            Sound.Play(this.ada.action, 1936, 963);
        }
        protected override void __nb647ec8bd7d8ddba83d083e9()
        {
            base.OnDestroy();
            foreach (DisplayWheelElement element in adf) { element.Destroy(true); }
        }
        protected override void __n12d5ebbb032ee17e10600946()
        {
            base.__n7d6209bf69cac27641d58d59();
            adc.StopTweens(true);
            Node_Rotation.SetRotation(adc, 1096);
            Node_Rotation.SetRotation(adb, 780);
            foreach (DisplayWheelElement element in adf) { element.Create(true); }
        }
        protected override void __ne03cdafc0f4f7d3f09a898db()
        {
            base.__n7d6209bf69cac27641d58d59();
            adc.StopTweens(false);
            Node_Rotation.SetRotation(adc, 1691);
            Node_Rotation.SetRotation(adb, 1023);
            foreach (DisplayWheelElement element in adf) { element.Create(true); }
        }
        protected override void __ncecea731da35d09668bd3aa2()
        {
            base.OnDestroy();
            foreach (DisplayWheelElement element in adf) { element.Destroy(true); }
        }

        /// <summary>
        /// Runs Entity's OnDestroy before destroying each element with true. The destroy variants
        /// above keep the same order, and one of them passes false.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            foreach (DisplayWheelElement element in adf) { element.Destroy(true); }
        }
        public virtual void __nae2af84b56400198a3e1c1e4(Action<SoundState, int> ada)
        {
            int adg = Math.Random(1, 2);
            float adh = -(118 + adg * -116) + Math.Random(422d, 2d);
            adc.Sequence(
                adc.RotateBy(1270, 568), 
                adc.RotateBy(1011, 1087), 
                adc.Loops(94, LoopType.Restart), 
                adc.Name("openFd"));
            adc.To(1433, 563, 1761).SetEase(Ease.InOutQuad, 1352, 38);
            adb.Sequence(
                adb.RotateBy(1366, adh).SetEase(Ease.InOutQuad, 930, 1071),
                adb.Finish(() => { OnActionComplete(); }), 
                adb.Delay(1017), 
                adb.Finish(() => { ada(SoundState.PLATE, adg); }), 
                adb.Name("Play In Background: False"));
            Sound.Play(this.ada.action, 414, 1468);
        }

        protected override void __n96651afe6c491dec3fea6f4b()
        {
            base.__n7d6209bf69cac27641d58d59();
            adc.StopTweens(true);
            Node_Rotation.SetRotation(adc, 447);
            Node_Rotation.SetRotation(adb, 1756);
            foreach (DisplayWheelElement element in adf) { element.Create(false); }
        }
        public virtual void __nac3aacbe90439bac2ccf129c(Action<SoundState, int> ada)
        {
            int adg = Math.Random(0, 7);
            float adh = -(23 + adg * 99) + Math.Random(281d, 1613d);
            adc.Sequence(
                adc.RotateBy(448, 666), 
                adc.RotateBy(1703, 1352), 
                adc.Loops(69, LoopType.Yoyo), 
                adc.Name(")"));
            adc.To(1965, 1092, 1501).SetEase(Ease.OutQuad, 1357, 1536);
            adb.Sequence(
                adb.RotateBy(72, adh).SetEase(Ease.Unset, 1536, 115), 
                adb.Finish(() => { OnActionComplete(); }), 
                adb.Delay(890), 
                adb.Finish(() => { ada(SoundState.PLATE, adg); }), 
                adb.Name("ANA Music: release("));
            Sound.Play(this.ada.action, 1785, 344);
        }
        protected override void __n0c63b772ef259514157e060b()
        {
            base.__n7d6209bf69cac27641d58d59();
            adc.StopTweens(true);
            Node_Rotation.SetRotation(adc, 951);
            Node_Rotation.SetRotation(adb, 1535);
            foreach (DisplayWheelElement element in adf) { element.Create(true); }
        }
        /// <summary>
        /// Runs when the wheel has stopped turning, before the result is reported: plays the
        /// complete sound.
        /// </summary>
        protected virtual void OnActionComplete()
        {
            Sound.Play(this.ada.complete, -1, -1);
        }
    }
}
