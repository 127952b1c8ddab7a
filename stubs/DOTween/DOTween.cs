// Stands in for DOTween's static API (DOTween, TweenSettingsExtensions, TweenExtensions): makes tweens and sequences,
// advances them on UnityEngine.PlayerLoop.Tick and kills them all on PlayerLoop.Resetting.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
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
				t.Goto(t.pos + deltaTime);
				if (t.completed) t.Kill();
			}
			tweens.RemoveAll(t => !t.active || t.owner != null);
		}

		internal static T Add<T>(T t) where T : Tween { tweens.Add(t); return t; }

		public static Sequence Sequence() => Add(new Sequence());

		internal static TweenerCore<T> Make<T>(Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
			=> Add(new TweenerCore<T> { getter = get, setter = set, endValue = end, duration = duration, lerp = lerp });

		public static TweenerCore<float> To(Func<float> getter, Action<float> setter, float endValue, float duration)
			=> Make(getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p);

		public static TweenerCore<Vector2> To(Func<Vector2> getter, Action<Vector2> setter, Vector2 endValue, float duration)
			=> Make(getter, setter, endValue, duration,
				(a, b, p) => new Vector2(a.x + (b.x - a.x) * p, a.y + (b.y - a.y) * p));

		// A relative tween ends at its start value plus endValue.
		public static TweenerCore<Vector3> To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
		{
			var t = Make(getter, setter, endValue, duration, V3Lerp);
			t.adjust = w =>
			{
				Vector3 s = w.startValue, e = w.endValue;
				if (w.relative) w.end = new Vector3(s.x + e.x, s.y + e.y, s.z + e.z);
			};
			return t;
		}

		public static TweenerCore<Color> To(Func<Color> getter, Action<Color> setter, Color endValue, float duration)
			=> Make(getter, setter, endValue, duration,
				(a, b, p) => new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p));

		// As DOTween: a rotation is tweened through its euler angles, towards endValue (euler angles).
		// Each angle takes the short way round.
		public static TweenerCore<Vector3> To(Func<Quaternion> getter, Action<Quaternion> setter, Vector3 endValue, float duration)
		{
			var t = Make(() => getter().eulerAngles, v => setter(Quaternion.Euler(v)), endValue, duration, V3Lerp);
			t.adjust = w =>
			{
				Vector3 s = w.startValue, e = w.end;
				w.end = new Vector3(s.x + Wrap(e.x - s.x), s.y + Wrap(e.y - s.y), s.z + Wrap(e.z - s.z));
			};
			return t;
		}

		static float Wrap(float d) { d %= 360; return d > 180 ? d - 360 : d < -180 ? d + 360 : d; }
		static Vector3 V3Lerp(Vector3 a, Vector3 b, float p) => new Vector3(a.x + (b.x - a.x) * p, a.y + (b.y - a.y) * p, a.z + (b.z - a.z) * p);

		static int Each(object target, Action<Tween> act)
		{
			int n = 0;
			foreach (var t in tweens.ToArray())
				if (t.active && t.owner == null && ReferenceEquals(t.target, target)) { act(t); n++; }
			return n;
		}

		/// <summary>
		/// In this stub, Kill, Pause and TogglePause match tweens only by target reference, while
		/// DOTween's forms take a target or an id and also match a tween whose SetId value equals
		/// it; this stub's Kill also has no complete argument.
		/// </summary>
		public static int Kill(object target) => Each(target, t => t.Kill());
		public static int Pause(object target) => Each(target, t => t.playing = false);
		public static int TogglePause(object target) => Each(target, t => t.playing = !t.playing);
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; t.overshoot = 1.70158f; t.period = 0; return t; }
		public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween { t.ease = ease; t.overshoot = amplitude; t.period = period; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; t.loops = loops < 0 ? -1 : Math.Max(1, loops); return t; }
		public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
		public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
		public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }

		public static Sequence Append(this Sequence s, Tween t) { s.Add(s.duration, t, null); return s; }
		public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.Add(s.duration, null, callback); return s; }
		public static Sequence AppendInterval(this Sequence s, float interval) { s.duration += interval; return s; }
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t)
		{
			if (!t.active || t.owner != null) return;
			t.Deactivate();
		}

		public static T Pause<T>(this T t) where T : Tween { t.playing = false; return t; }
		public static T Play<T>(this T t) where T : Tween { t.playing = t.active; return t; }
		public static bool IsActive(this Tween t) => t != null && t.active;
		public static float Duration(this Tween t) => t.Loops < 0 ? float.PositiveInfinity : t.duration * t.Loops;
	}
}
