// Stands in for DOTween's static API (DOTween, TweenSettingsExtensions, TweenExtensions): makes tweens and sequences,
// advances them on UnityEngine.PlayerLoop.Tick and kills them all on PlayerLoop.Resetting.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		public static float timeScale = 1;
		internal static readonly List<Tween> tweens = new List<Tween>();

		static DOTween()
		{
			PlayerLoop.Tick += Update;
			PlayerLoop.Resetting += () => { foreach (var t in tweens.ToArray()) t.Deactivate(); tweens.Clear(); };
		}

		static void Update(float deltaTime)
		{
			foreach (var t in tweens.ToArray())
			{
				if (!t.active || !t.playing || t.owner != null) continue;
				if (t.TargetGone) { t.Deactivate(); continue; }
				t.Goto(t.pos + (t.independent ? Time.unscaledDeltaTime : deltaTime) * t.timeScale * timeScale);
				if (t.completed) t.Kill();
			}
			tweens.RemoveAll(t => !t.active || t.owner != null);
		}

		internal static T Add<T>(T t) where T : Tween { tweens.Add(t); return t; }

		public static Sequence Sequence() => Add(new Sequence());

		internal static TweenerCore<T> Make<T>(Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
			=> Add(new TweenerCore<T> { getter = get, setter = set, endValue = end, duration = duration, lerp = lerp, add = add });

		public static TweenerCore<float> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
			=> Make(() => getter(), v => setter(v), endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b);

		public static TweenerCore<Vector2> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
			=> Make(() => getter(), v => setter(v), endValue, duration,
				(a, b, p) => new Vector2(a.x + (b.x - a.x) * p, a.y + (b.y - a.y) * p), (a, b) => new Vector2(a.x + b.x, a.y + b.y));

		public static TweenerCore<Vector3> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
			=> Make(() => getter(), v => setter(v), endValue, duration, V3Lerp, V3Add);

		public static TweenerCore<Color> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
			=> Make(() => getter(), v => setter(v), endValue, duration,
				(a, b, p) => new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p),
				(a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a));

		// As DOTween: a rotation is tweened through its euler angles, towards endValue (euler angles).
		// Each angle takes the short way round unless the tween is relative.
		public static TweenerCore<Vector3> To(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration)
		{
			var t = Make(() => getter().eulerAngles, v => setter(Quaternion.Euler(v)), endValue, duration, V3Lerp, V3Add);
			t.adjust = w =>
			{
				if (w.relative) return;
				Vector3 s = w.startValue, e = w.End;
				w.SetEnd(new Vector3(s.x + Wrap(e.x - s.x), s.y + Wrap(e.y - s.y), s.z + Wrap(e.z - s.z)));
			};
			return t;
		}

		static float Wrap(float d) { d %= 360; return d > 180 ? d - 360 : d < -180 ? d + 360 : d; }
		static Vector3 V3Lerp(Vector3 a, Vector3 b, float p) => new Vector3(a.x + (b.x - a.x) * p, a.y + (b.y - a.y) * p, a.z + (b.z - a.z) * p);
		static Vector3 V3Add(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		static int Each(object targetOrId, Action<Tween> act)
		{
			int n = 0;
			foreach (var t in tweens.ToArray())
				if (t.active && t.owner == null && (ReferenceEquals(t.target, targetOrId) || Equals(t.id, targetOrId))) { act(t); n++; }
			return n;
		}

		public static int Kill(object targetOrId, bool complete = false) => Each(targetOrId, t => t.Kill(complete));
		public static int Pause(object targetOrId) => Each(targetOrId, t => t.playing = false);
		public static int TogglePause(object targetOrId) => Each(targetOrId, t => t.playing = !t.playing);
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; t.overshoot = 1.70158f; t.period = 0; return t; }
		public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { t.ease = ease; t.overshoot = overshoot; t.period = 0; return t; }
		public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween { t.ease = ease; t.overshoot = amplitude; t.period = period; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops < 0 ? -1 : Math.Max(1, loops); return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independent = isIndependentUpdate; return t; }
		public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
		public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
		public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { t.relative = isRelative; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }

		public static Sequence Append(this Sequence s, Tween t) { s.lastStart = s.duration; s.Add(s.duration, t, null); return s; }
		public static Sequence Join(this Sequence s, Tween t) { s.Add(s.lastStart, t, null); return s; }
		public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.lastStart = atPosition; s.Add(atPosition, t, null); return s; }
		public static Sequence Prepend(this Sequence s, Tween t) { s.Shift(t.delay + t.duration * Math.Max(1, t.loops)); s.lastStart = 0; s.Add(0, t, null); return s; }
		public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.Add(s.duration, null, callback); return s; }
		public static Sequence AppendInterval(this Sequence s, float interval) { s.duration += interval; return s; }
		public static Sequence PrependInterval(this Sequence s, float interval) { s.Shift(interval); return s; }
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false)
		{
			if (!t.active || t.owner != null) return;
			if (complete) t.Complete();
			if (!t.active) return;
			t.Deactivate();
			Tween.Call(t.onKill);
		}

		public static void Complete(this Tween t)
		{
			if (!t.active || t.owner != null) return;
			if (t.loops < 0) t.loops = t.lastLoop + 1;    // an endless tween completes at the end of its current loop
			t.Goto(t.Full);
			if (!t.completed) { t.completed = true; Tween.Call(t.onComplete); }
			t.Kill();
		}

		public static T Pause<T>(this T t) where T : Tween { t.playing = false; return t; }
		public static T Play<T>(this T t) where T : Tween { t.playing = t.active; return t; }
		public static void TogglePause(this Tween t) { t.playing = !t.playing && t.active; }
		public static void Restart(this Tween t, bool includeDelay = true)
		{
			if (!t.active) return;
			t.Rewind();
			if (!includeDelay) t.pos = t.delay;
			t.playing = true;
		}
		public static bool IsActive(this Tween t) => t != null && t.active;
		public static bool IsPlaying(this Tween t) => t.active && t.playing;
		public static float Duration(this Tween t, bool includeLoops = true) => includeLoops ? (t.Loops < 0 ? float.PositiveInfinity : t.duration * t.Loops) : t.duration;
	}
}
