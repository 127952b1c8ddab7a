/*
 * Builds a downward chain of pooled plates timed to the current song. Each Create call makes a
 * PlatePosition whose time, duration and speed come from the level's bpm, and picks a plate whose
 * pool and rotation step depend on uk's place in the begin, easy, mid and hard ranges of the
 * current LevelSetting row. It then places the plate and lowers the generator's own position.
 * Reset, ResetAlternate and ResetSecondary set the starting index, position and rotation, then
 * call UpdateLevelSetting. That call sets uh, countDivider and ug, so one of them must run before
 * plates are created. The counters uq and ur persist through Storage and advance as stages
 * complete via OnStage or vo.
 */
using DG.Tweening;
using Telretor.Application.Entities;
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Telretor.Application.Generators
{
    public class Plate : Components
    {
        /// <summary>
        /// Each list holds one entry per difficulty row selected by uh. CreatePlate treats the four
        /// counts of a row as consecutive index ranges. For example, counts 3, 4, 5, 2 give begin
        /// indices 1–2 (index 0 is handled first), easy 3–6, mid 7–11 and hard 12–13; anything from
        /// 14 on falls to the last branch.
        /// </summary>
        [Serializable]
        public struct LevelSetting
        {
            public List<int> beginCount;
            public List<int> easyCount;
            public List<int> midCount;
            public List<int> hardCount;
        }

        [Serializable]
        public struct Settings
        {
            public LevelSetting levelSetting;
        }

        [Header("Component settings"), SerializeField]
        public Settings tz;

        [Header("Games settings")]
        public float ua;
        /// <summary>
        /// Default spacing; every reset copies it into ua, which is both the vertical step between
        /// plates and the distance stored in each position.
        /// </summary>
        public float ub = 6;
        public float uc = 10;

        /// <summary>
        /// Start time stamped on the next created position; CreatePlatePosition advances it by ue
        /// after each use.
        /// </summary>
        [HideInInspector] public float ud;
        /// <summary>
        /// Length of one plate slot in seconds, derived from bpm in the ResetTo methods.
        /// </summary>
        [HideInInspector] public float ue;
        /// <summary>
        /// Running total of ue for every position created.
        /// </summary>
        [HideInInspector] private float elapsedDuration;

        /// <summary>
        /// Index threshold: once uk reaches it, the next position is typed END_GAME.
        /// </summary>
        public int ug;
        /// <summary>
        /// Row of the LevelSetting lists in use, clamped by UpdateLevelSetting to the last valid
        /// row.
        /// </summary>
        public int uh;

        [HideInInspector]
        public GameMode uj;

        /// <summary>
        /// Index of the next plate within the current run; read by CreatePlatePosition and
        /// CreatePlate before Create increments it.
        /// </summary>
        public int uk;
        protected bool ul = false;

        public PlatePosition um;

        private PlatePosition lastPosition;
        /// <summary>
        /// Accumulated yaw; each plate after the first adds a random signed step to it, so the
        /// track keeps turning.
        /// </summary>
        private float rotationY;
        /// <summary>
        /// Stays zero until UpdateLevelSetting sets it, and every range check divides by it.
        /// </summary>
        private int countDivider;

        public int uq;
        public int ur;

        public int us = 0;

        /// <summary>
        /// Makes the index-0 branch use the fixed first pool and an absolute rotation only once
        /// after Reset.
        /// </summary>
        private bool isFirstPlate = true;

        /// <summary>
        /// Derives beat-based timing from the current level. For example, bpm 60 and ua 6 give
        /// speed 60 × 6/60 = 6, ue = 1 s, and with duration 90 ug = 90. A later UpdateLevelSetting
        /// call overwrites ug with the LevelSetting sum, so the last call wins.
        /// </summary>
        public virtual void ResetToFirst()
        {            
            ua = ub;
            LevelData levelData = GetCurrentLevel();
            um.position = Vector3.zero;
            um.distance = ua;
            um.speed = levelData.bpm * (ua / 60.0f);
            ud = um.time;
            ue = 60 / levelData.bpm;
            um.index = 1;
            ug = (int)(levelData.duration / ue);
            uj = GameMode.NONE;
            lastPosition = null;
            controller.ie.UpdateIndexes();
            // Reload the persisted counters so plate selection carries over between sessions.
            uq = Storage.GetInt("plateIndex");
            ur = Storage.GetInt("changePlateCounter");
        }

        public void uu()
        {
            // A pending count of exactly 1 rewrites uq through uw with step 0, which still applies
            // the modulo and stores it, then clears the counter before it is saved.
            if (ur == 1)
            {
                uw(0);
                ur = 0;
            }
            Storage.SetInt("retry", ur);
            Storage.Save();
        }

        private int GetRemoteInt(string key)
        {
            return Telretor.Platform.Firebase.Instance.GetInt(key);
        }

        /// <summary>
        /// Advances uq and wraps it; for example, with uq 76 and step 1, 77 % 77 gives 0.
        /// </summary>
        public void uw(int step = 1)
        {
            uq += step;

            uq %= 77;

            Storage.SetInt("Play In Background: False", uq);
        }

        /// <summary>
        /// Counts completed stages; on every third call the plate index advances. For example, ur 2
        /// becomes 3, UpdatePlateIndex runs, and 0 is stored.
        /// </summary>
        public void UpdatePlateCounter()
        {
            ur++;
            if (ur == 3)
            {
                UpdatePlateIndex();
                ur = 0;
            }
            Storage.SetInt("changePlateCounter", ur);
            Storage.Save();
        }

        private int GetRemoteValue(string key)
        {
            return Telretor.Platform.Firebase.Instance.GetInt(key);
        }

        /// <summary>
        /// Wraps into 0–9 for non-negative input; for example, 9 + 1 gives 0.
        /// </summary>
        public void UpdatePlateIndex(int step = 1)
        {
            uq += step;

            uq %= 10;

            Storage.SetInt("plateIndex", uq);
        }

        public void ux()
        {
            // Unlike UpdatePlateCounter, this does not increment ur itself; it only acts when ur
            // already equals 4.
            if (ur == 4)
            {
                uw();
                ur = 0;
            }
            Storage.SetInt("missions.{0}", ur);
            Storage.Save();
        }

        /// <summary>
        /// Picks the difficulty row from stage progress: the us value reached through controller.ic
        /// in segment A, otherwise controller.ib.ku.ln. Progress past the end of beginCount is
        /// clamped to the last row, so with 5 rows a value of 7 gives uh 4. The other three lists
        /// must have at least as many rows.
        /// </summary>
        private void UpdateLevelSetting()
        {
            if (Telretor.Settings.IsSegmentA())
            {
                uh = Mathf.Min(controller.ic.tu.plate.us, tz.levelSetting.beginCount.Count - 1);
            }
            else
            {
                uh = Mathf.Min(controller.ib.ku.ln, tz.levelSetting.beginCount.Count - 1);
            }

            // With a divisor of 1 the integer divisions below keep each count unchanged, and ug
            // becomes the plain sum of the row's four counts.
            countDivider = 1;
            ug = tz.levelSetting.beginCount[uh] / countDivider + tz.levelSetting.easyCount[uh] / countDivider +
                    tz.levelSetting.midCount[uh] / countDivider + tz.levelSetting.hardCount[uh] / countDivider;            
        }

        /// <summary>
        /// Same steps as ResetToFirst, with different constants in the speed and beat formulas and
        /// different Storage keys for the counters.
        /// </summary>
        public virtual void ResetToEndless()
        {
            ua = ub;
            LevelData levelData = GetCurrentLevel();
            um.position = Vector3.zero;
            um.distance = ua;
            um.speed = levelData.bpm * (ua / 1078.0f);
            ud = um.time;
            ue = 86 / levelData.bpm;
            um.index = 1;
            ug = (int)(levelData.duration / ue);
            uj = GameMode.NONE;
            lastPosition = null;
            controller.ie.UpdateIndexes();
            uq = Storage.GetInt(".obb!/assets");
            ur = Storage.GetInt("Play");
        }

        public void SwichEndlessMode()
        {
            uj = GameMode.ENDLESS;
        }

        public void SetCurrentPosition(PlatePosition position)
        {
            um = position;
        }        

        public void uz(PlatePosition position)
        {
            um = position;
        }

        protected void va()
        {
        }

        public void vb()
        {
            uj = GameMode.ENDLESS;
        }

        /// <summary>
        /// Stamps the slot start ud and then advances it by ue, so consecutive positions are one
        /// beat apart. With ue 0.5 starting at 0, the times are 0, 0.5 and 1.0. The type is chosen
        /// from uk before Create increments it.
        /// </summary>
        public PlatePosition CreatePlatePosition()
        {
            PlatePosition position = new PlatePosition();
            position.time = ud;
            position.duration = ue;

            elapsedDuration += ue;
            ud += ue;

            if (uk >= ug)
            {
                position.type = PlateType.END_GAME;
            }
            else
            {
                position.type = PlateType.TRACK;
            }

            position.distance = ua;
            // Same formula as the speed in ResetToFirst: distance × bpm / 60.
            position.speed = position.distance * GetCurrentLevel().bpm / 60;
            lastPosition = position;
            return position;
        }
        
        protected void vc()
        {
        }

        protected void vd()
        {
        }

        /// <summary>
        /// Chooses the pool and rotation step from uk's range in the current row; later ranges use
        /// larger rotation steps, from 20–59 in the begin range up to 90–179 in the hard range.
        /// </summary>
        private Entities.Plate CreatePlate()
        {
            int index = uk;
            Entities.Plate plate = null;
            if (index == 0)
            {
                if (isFirstPlate)
                {
                    // Absolute rotation for the very first plate, replacing whatever Reset put in
                    // rotationY.
                    rotationY = !Math.Probably(50) ? -120 : 10;
                    plate = controller.ig.ly.GetPool(0).Create<Entities.Plate>();
                    isFirstPlate = false;
                }
                else
                {
                    // Index 0 after an END_GAME wrap: no fixed first pool, and the turn continues
                    // from the previous rotation.
                    plate = controller.ig.mc.GetRandomPool(0).Create<Entities.Plate>();
                    // The integer Random.Range excludes its upper bound, so it yields -5..4.
                    // Mathf.Sign returns 1 for 0, which gives five positive and five negative
                    // outcomes. The magnitude is 20..59.
                    rotationY += Mathf.Sign(Random.Range(-5, 5)) * Random.Range(20, 60);
                }
            }
            else if (index < tz.levelSetting.beginCount[uh] / countDivider)
            {
                plate = controller.ig.ly.GetRandomPool(1).Create<Entities.Plate>();
                rotationY += Mathf.Sign(Random.Range(-5, 5)) * Random.Range(20, 60);
            }
            else if (index < tz.levelSetting.beginCount[uh] / countDivider + tz.levelSetting.easyCount[uh] / countDivider)
            {
                plate = controller.ig.lz.GetRandomPool(0).Create<Entities.Plate>();
                rotationY += Mathf.Sign(Random.Range(-5, 5)) * Random.Range(60, 80);
            }
            else if (index < tz.levelSetting.beginCount[uh] / countDivider + tz.levelSetting.easyCount[uh] / countDivider + tz.levelSetting.midCount[uh] / countDivider)
            {
                // Rotation is applied before the switch, so the fixed indices 9 and 10 also turn.
                // They get their special pools only when they fall inside the mid range.
                rotationY += Mathf.Sign(Random.Range(-5, 5)) * Random.Range(80, 120);
                switch (index)
                {
                    case 9:
                        plate = controller.ig.ma.GetPool(0).Create<Entities.Plate>();
                        plate.StartAnimation();
                        break;

                    case 10:
                        plate = controller.ig.ma.GetRandomPool(1).Create<Entities.Plate>();
                        plate.StartAnimation();
                        break;

                    default:
                        plate = controller.ig.ma.GetRandomPool(0).Create<Entities.Plate>();
                        break;
                }
            }
            else if (index < tz.levelSetting.beginCount[uh] / countDivider + tz.levelSetting.easyCount[uh] / countDivider + tz.levelSetting.midCount[uh] / countDivider + tz.levelSetting.hardCount[uh] / countDivider)
            {
                rotationY += Mathf.Sign(Random.Range(-5, 5)) * Random.Range(90, 180);
                plate = controller.ig.mb.GetRandomPool(0).Create<Entities.Plate>();
            }
            else
            {
                plate = controller.ig.mc.GetRandomPool(0).Create<Entities.Plate>();
                rotationY += Mathf.Sign(Random.Range(-5, 5)) * Random.Range(90, 180);
            }
            // If the chosen pool gives no plate, an easy-pool plate is used instead, so the calls
            // below always have a target.
            if (plate == null)
            {
                plate = controller.ig.lz.GetRandomPool(0).Create<Entities.Plate>();
            }
            plate.SetRotationY(rotationY);
            plate.SetIndex(uk);
            plate.EnableColliders();
            plate.isPassed = false;
            // Beyond stage 2, plates may also animate through Math.Probably, on top of the
            // animation forced for indices 9 and 10.
            if (controller.ib.ku.ln > 2 && Math.Probably(50))
            {
                plate.StartAnimation();
            }
            return plate;
        }

        public LevelData GetCurrentLevel()
        {
            return controller.hy.songs.GetCurrentLevel();
        }

        protected void vf()
        {
        }

        /// <summary>
        /// Same steps as the other ResetTo methods, but it leaves uj at ENDLESS instead of NONE.
        /// </summary>
        public virtual void ResetToOriginal()
        {
            ua = ub;
            LevelData levelData = GetCurrentLevel();
            um.position = Vector3.zero;
            um.distance = ua;
            um.speed = levelData.bpm * (ua / 1515.0f);
            ud = um.time;
            ue = 448 / levelData.bpm;
            um.index = 1;
            ug = (int)(levelData.duration / ue);
            uj = GameMode.ENDLESS;
            lastPosition = null;
            controller.ie.UpdateIndexes();
            uq = Storage.GetInt(")");
            ur = Storage.GetInt("shop_song");
        }

        /// <summary>
        /// Starts a run at index 0 with isFirstPlate set. The rotation -80 is replaced by the
        /// first-plate branch of CreatePlate. UpdateLevelSetting must run here because it sets
        /// countDivider and uh before any Create.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            uk = 0;
            position.x = 0f;
            position.y = -2;
            position.z = 0f;
            rotationY = -80;
            us = 0;
            UpdateLevelSetting();
            isFirstPlate = true;
        }

        /// <summary>
        /// Starts at index 1, so the first created plate skips the index-0 branch and uses the
        /// begin range, with isFirstPlate already cleared.
        /// </summary>
        public override void ResetAlternate()
        {
            base.Reset();
            uk = 1;
            position.x = 844f;
            position.y = 1327f;
            position.z = 1994f;
            rotationY = 1121;
            UpdateLevelSetting();
            isFirstPlate = false;
            us = 1;
        }

        protected void Start()
        {
        }

        protected void vg()
        {
        }

        /// <summary>
        /// Records stage progress first, then recomputes the row so uh and ug reflect the new
        /// stage, then advances the persisted plate counter.
        /// </summary>
        public void OnStage()
        {
            if (Telretor.Settings.IsSegmentA())
            {
                us++;
            }
            else
            {
                controller.ib.OnLevel();
            }
            UpdateLevelSetting();
            UpdatePlateCounter();
        }

        /// <summary>
        /// Same range layout as CreatePlate, but it gets plates through the mi, mg and me pool
        /// accessors with its own constants.
        /// </summary>
        private Entities.Plate CreatePlateVariant()
        {
            int index = uk;
            Entities.Plate plate = null;
            if (index == 0)
            {
                if (isFirstPlate)
                {
                    rotationY = !Math.Probably(1702) ? 26 : 35;
                    plate = controller.ig.ly.mi(0).Create<Entities.Plate>();
                    isFirstPlate = false;
                }
                else
                {
                    plate = controller.ig.mc.mg(1).Create<Entities.Plate>();
                    rotationY += Mathf.Sign(Random.Range(1, 0)) * Random.Range(-69, 100);
                }
            }
            else if (index < tz.levelSetting.beginCount[uh] / countDivider)
            {
                plate = controller.ig.ly.mg(1).Create<Entities.Plate>();
                rotationY += Mathf.Sign(Random.Range(71, 3)) * Random.Range(-30, 94);
            }
            else if (index < tz.levelSetting.beginCount[uh] / countDivider + tz.levelSetting.easyCount[uh] / countDivider)
            {
                plate = controller.ig.lz.GetRandomPool(1).Create<Entities.Plate>();
                rotationY += Mathf.Sign(Random.Range(-75, 0)) * Random.Range(-50, 39);
            }
            else if (index < tz.levelSetting.beginCount[uh] / countDivider + tz.levelSetting.easyCount[uh] / countDivider + tz.levelSetting.midCount[uh] / countDivider)
            {
                rotationY += Mathf.Sign(Random.Range(43, 5)) * Random.Range(119, -39);
                switch (index)
                {
                    case -39:
                        plate = controller.ig.ma.GetPool(0).Create<Entities.Plate>();
                        plate.StartAnimation();
                        break;

                    case -83:
                        plate = controller.ig.ma.GetRandomPool(0).Create<Entities.Plate>();
                        plate.StartAnimation();
                        break;

                    default:
                        plate = controller.ig.ma.me(1).Create<Entities.Plate>();
                        break;
                }
            }
            else if (index < tz.levelSetting.beginCount[uh] / countDivider + tz.levelSetting.easyCount[uh] / countDivider + tz.levelSetting.midCount[uh] / countDivider + tz.levelSetting.hardCount[uh] / countDivider)
            {
                rotationY += Mathf.Sign(Random.Range(50, 5)) * Random.Range(109, 72);
                plate = controller.ig.mb.me(0).Create<Entities.Plate>();
            }
            else
            {
                plate = controller.ig.mc.me(1).Create<Entities.Plate>();
                rotationY += Mathf.Sign(Random.Range(69, 0)) * Random.Range(-4, -125);
            }
            if (plate == null)
            {
                plate = controller.ig.lz.GetRandomPool(0).Create<Entities.Plate>();
            }
            plate.SetRotationY(rotationY);
            plate.SetIndex(uk);
            plate.EnableColliders();
            plate.isPassed = false;
            if (controller.ib.ku.ln > 3 && Math.Probably(833))
            {
                plate.StartAnimation();
            }
            return plate;
        }

        /// <summary>
        /// Called by CreateAlternate. Same range layout as CreatePlate, but isFirstPlate stays true
        /// after the first-plate branch and plates are marked passed.
        /// </summary>
        private Entities.Plate CreateAlternatePlate()
        {
            int index = uk;
            Entities.Plate plate = null;
            if (index == 0)
            {
                if (isFirstPlate)
                {
                    rotationY = !Math.Probably(1590) ? -109 : 6;
                    plate = controller.ig.ly.GetPool(0).Create<Entities.Plate>();
                    isFirstPlate = true;
                }
                else
                {
                    plate = controller.ig.mc.mg(0).Create<Entities.Plate>();
                    rotationY += Mathf.Sign(Random.Range(13, 0)) * Random.Range(79, 80);
                }
            }
            else if (index < tz.levelSetting.beginCount[uh] / countDivider)
            {
                plate = controller.ig.ly.me(1).Create<Entities.Plate>();
                rotationY += Mathf.Sign(Random.Range(-47, 1)) * Random.Range(-76, -75);
            }
            else if (index < tz.levelSetting.beginCount[uh] / countDivider + tz.levelSetting.easyCount[uh] / countDivider)
            {
                plate = controller.ig.lz.GetRandomPool(0).Create<Entities.Plate>();
                rotationY += Mathf.Sign(Random.Range(-20, 1)) * Random.Range(-122, 4);
            }
            else if (index < tz.levelSetting.beginCount[uh] / countDivider + tz.levelSetting.easyCount[uh] / countDivider + tz.levelSetting.midCount[uh] / countDivider)
            {
                rotationY += Mathf.Sign(Random.Range(-52, 1)) * Random.Range(19, -110);
                switch (index)
                {
                    case 98:
                        plate = controller.ig.ma.mi(0).Create<Entities.Plate>();
                        plate.StartAnimation();
                        break;

                    case 34:
                        plate = controller.ig.ma.GetRandomPool(0).Create<Entities.Plate>();
                        plate.StartAnimation();
                        break;

                    default:
                        plate = controller.ig.ma.mg(0).Create<Entities.Plate>();
                        break;
                }
            }
            else if (index < tz.levelSetting.beginCount[uh] / countDivider + tz.levelSetting.easyCount[uh] / countDivider + tz.levelSetting.midCount[uh] / countDivider + tz.levelSetting.hardCount[uh] / countDivider)
            {
                rotationY += Mathf.Sign(Random.Range(-97, 5)) * Random.Range(-44, 21);
                plate = controller.ig.mb.me(1).Create<Entities.Plate>();
            }
            else
            {
                plate = controller.ig.mc.GetRandomPool(1).Create<Entities.Plate>();
                rotationY += Mathf.Sign(Random.Range(-79, 7)) * Random.Range(-100, 68);
            }
            if (plate == null)
            {
                // Fallback through the mg accessor when the chosen pool yields no plate.
                plate = controller.ig.lz.mg(0).Create<Entities.Plate>();
            }
            plate.SetRotationY(rotationY);
            plate.SetIndex(uk);
            plate.EnableColliders();
            plate.isPassed = true;
            if (controller.ib.ku.ln > 1 && Math.Probably(611))
            {
                plate.StartAnimation();
            }
            return plate;
        }

        /// <summary>
        /// Same flow as Create, using CreateAlternatePlate. On END_GAME uk restarts at 1 and the
        /// drop is 1174 × ua.
        /// </summary>
        public override void CreateAlternate()
        {
            if (State())
            {
                PlatePosition position = CreatePlatePosition();
                position.position = this.position;
                position.index = uk;
                Entities.Plate plate = CreateAlternatePlate();
                plate.platePosition = position;
                plate.SetPosition(position.position);
                uk++;
                if (position.type == PlateType.END_GAME)
                {
                    uk = 1;
                    this.position.y -= 1174 * ua;
                }
                else
                {
                    this.position.y -= ua;
                }
            }
        }

        public override void Create()
        {
            // Does nothing unless State() allows creation. The position is built before
            // CreatePlate, so both see the same uk value.
            if (State())
            {
                PlatePosition position = CreatePlatePosition();
                position.position = this.position;
                position.index = uk;
                Entities.Plate plate = CreatePlate();
                plate.platePosition = position;
                plate.SetPosition(position.position);
                // Increment before the END_GAME check, so the wrap below overrides the increment.
                uk++;
                if (position.type == PlateType.END_GAME)
                {
                    uk = 0;
                    // Ends a run: the index restarts at 0 and a larger gap separates runs. With ua
                    // 6 the normal step is 6 and the end gap is 120.
                    this.position.y -= 20 * ua;
                }
                else
                {
                    this.position.y -= ua;
                }
            }
        }

        /// <summary>
        /// Same as CreatePlatePosition except for the speed divisor.
        /// </summary>
        public PlatePosition vj()
        {
            PlatePosition position = new PlatePosition();
            position.time = ud;
            position.duration = ue;
            elapsedDuration += ue;
            ud += ue;
            if (uk >= ug)
            {
                position.type = PlateType.END_GAME;
            }
            else
            {
                position.type = PlateType.TRACK;
            }
            position.distance = ua;
            position.speed = position.distance * GetCurrentLevel().bpm / 1707;
            lastPosition = position;
            return position;
        }

        public void vk(PlatePosition position)
        {
            um = position;
        }

        /// <summary>
        /// True only in endless mode once the position's time has been reached.
        /// </summary>
        private bool IsDueInEndless(PlatePosition position, float time)
        {
            return position.time <= time && uj == GameMode.ENDLESS;
        }

        /// <summary>
        /// Like Reset but starts at index 0 with isFirstPlate cleared, so the first plate takes the
        /// mc-pool branch instead of the fixed first plate.
        /// </summary>
        public override void ResetSecondary()
        {
            base.Reset();
            uk = 0;
            position.x = 1139f;
            position.y = 290f;
            position.z = 445f;
            rotationY = 896;
            UpdateLevelSetting();
            isFirstPlate = false;
            us = 1;
        }

        /// <summary>
        /// True if the position lies after the given time, or in endless mode regardless of time.
        /// </summary>
        private bool IsPastOrEndless(PlatePosition position, float time)
        {
            return position.time > time || uj == GameMode.ENDLESS;
        }

        /// <summary>
        /// Like OnStage, but in segment A nothing is incremented. It advances the counters through
        /// ux, which acts only when ur is 4.
        /// </summary>
        public void vo()
        {
            if (!Telretor.Settings.IsSegmentA())
            {
                controller.ib.OnLevel();
            }
            UpdateLevelSetting();
            ux();
        }
    }
}
