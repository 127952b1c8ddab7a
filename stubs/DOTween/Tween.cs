// Stands in for DOTween (Demigiant, namespace DG.Tweening): tweens, tweeners and sequences with real durations,
// eases, loops and callbacks. DOTween.cs advances them from the engine stand-in's player loop.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public enum LoopType { Restart, Yoyo, Incremental }
	// Same order as DOTween's own enum; OutInElastic is a name the game's code uses as well.
	public enum Ease
	{
		Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
		InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc,
		InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce,
		Flash, InFlash, OutFlash, InOutFlash, OutInElastic
	}

	public abstract class Tween
	{
		public object id, target;
		internal TweenCallback onComplete, onStart;
		internal float duration, pos, overshoot = 1.70158f, period;
		internal int loops = 1, lastLoop;
		internal LoopType loopType;
		internal Ease ease;
		internal bool active = true, playing = true, started, completed, relative;
		internal Sequence owner;

		// Loops inside a sequence are never infinite.
		internal int Loops => loops < 0 && owner != null ? 1 : loops;
		internal float Full => Loops < 0 ? float.PositiveInfinity : duration * Loops;
		internal virtual Ease DefaultEase => Ease.OutQuad;
		internal abstract void Startup();
		// Shows the tween at time local (0..duration) of loop k.
		internal abstract void Position(int k, float local);
		// Back to the start values, to play again.
		internal virtual void Rewind() { pos = 0; lastLoop = 0; completed = false; }
		internal virtual void NextLoop() { }
		internal virtual void Deactivate() { active = playing = false; }

		internal static void Call(TweenCallback cb)
		{
			if (cb == null) return;
			try { cb(); }
			catch (Exception e) { Console.Error.WriteLine("DOTween: a tween callback failed: " + e); }
		}

		internal bool TargetGone => target is UnityEngine.Object o && o == null;

		// Moves the tween to time t, firing the callbacks passed on the way; before 0 it waits at its start.
		internal void Goto(float t)
		{
			float prev = pos;
			t = Math.Min(t, Full);
			try
			{
				if (t < 0)
				{
					pos = 0;
					if (started && prev > pos) { completed = false; lastLoop = 0; Position(0, 0); }
					return;
				}
				if (started && t == prev) return;
				pos = t;
				if (!started) { started = true; Startup(); Call(onStart); }
				int L = Loops, k;
				float local;
				if (duration <= 0) { k = Math.Max(L, 1) - 1; local = 0; }
				else
				{
					k = (int)(t / duration); local = t - k * duration;
					if (L > 0 && k >= L) { k = L - 1; local = duration; }
				}
				for (; lastLoop < k && active; lastLoop++)
				{
					Position(lastLoop, duration);
					NextLoop();
				}
				lastLoop = k;
				if (!active) return;
				Position(k, local);
				if (!active) return;
				if (t >= Full && !completed) { completed = true; Call(onComplete); }
				else if (t < Full) completed = false;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("DOTween: tween stopped (" + e.Message + ")");
				Deactivate();
			}
		}

		// The eased progress (0..1, beyond for Back and Elastic) at time local of loop k.
		internal float Eased(int k, float local)
		{
			bool back = loopType == LoopType.Yoyo && (k & 1) == 1;
			return Eval(ease == Ease.Unset ? DefaultEase : ease, back ? duration - local : local, duration, overshoot, period);
		}

		internal static float Eval(Ease e, float time, float dur, float s, float period)
		{
			float x = dur > 0 ? Math.Clamp(time / dur, 0f, 1f) : 1f;
			int v = (int)e;
			if (e == Ease.OutInElastic) return x < 0.5f ? (1 - In(7, 1 - 2 * x, s, period / dur)) / 2 : 0.5f + In(7, 2 * x - 1, s, period / dur) / 2;
			if (v >= 33 && v <= 35) v = v - 33 + 5;     // InFlash/OutFlash/InOutFlash: nearest, the Quad curves
			if (v < 2 || v > 31) return x;
			int family = (v - 2) / 3, kind = (v - 2) % 3;
			float p = dur > 0 ? period / dur : 0;
			if (kind == 0) return In(family, x, s, p);
			if (kind == 1) return family == 7 ? In(family, x, s, p, true) : 1 - In(family, 1 - x, s, p);
			return x < 0.5f ? In(family, 2 * x, s, p) / 2 : 1 - In(family, 2 - 2 * x, s, p) / 2;
		}

		// The "In" curve of each family: 0 Sine, 1 Quad, 2 Cubic, 3 Quart, 4 Quint, 5 Expo, 6 Circ, 7 Elastic, 8 Back, 9 Bounce.
		// (The Out form of Elastic is Penner's own curve, which starts its swing with the phase shift s0 as DOTween's does.)
		static float In(int family, float x, float s, float p, bool outElastic = false)
		{
			switch (family)
			{
				case 0: return 1 - MathF.Cos(x * MathF.PI / 2);
				case 5: return x <= 0 ? 0 : MathF.Pow(2, 10 * x - 10);
				case 6: return 1 - MathF.Sqrt(Math.Max(0, 1 - x * x));
				case 7:
					if (x <= 0 || x >= 1) return x <= 0 ? 0 : 1;
					if (p <= 0) p = 0.3f;
					float a = s, s0;
					if (a < 1) { a = 1; s0 = p / 4; } else s0 = p / (2 * MathF.PI) * MathF.Asin(1 / a);
					if (outElastic) return a * MathF.Pow(2, -10 * x) * MathF.Sin((x - s0) * 2 * MathF.PI / p) + 1;
					return -(a * MathF.Pow(2, 10 * (x - 1)) * MathF.Sin((x - 1 - s0) * 2 * MathF.PI / p));
				case 8: return x * x * ((s + 1) * x - s);
				case 9: return 1 - OutBounce(1 - x);
				default: return MathF.Pow(x, family + 1);
			}
		}

		static float OutBounce(float x)
		{
			const float n = 7.5625f, d = 2.75f;
			if (x < 1 / d) return n * x * x;
			if (x < 2 / d) { x -= 1.5f / d; return n * x * x + 0.75f; }
			if (x < 2.5f / d) { x -= 2.25f / d; return n * x * x + 0.9375f; }
			x -= 2.625f / d; return n * x * x + 0.984375f;
		}
	}

	public abstract class Tweener : Tween
	{
		internal int inc;    // whole changes added by incremental loops of an enclosing sequence
		internal abstract void Apply(float p);
		internal override void Position(int k, float local)
		{
			if (TargetGone) { Deactivate(); return; }
			Apply(Eased(k, local) + inc + (loopType == LoopType.Incremental ? k : 0));
		}
		internal override void Rewind()
		{
			if (started && !TargetGone) Apply(inc);
			base.Rewind();
		}
	}

	// A tween of one value of type T between the value read at its start and its end value.
	public class TweenerCore<T> : Tweener
	{
		internal Func<T> getter;
		internal Action<T> setter;
		internal Func<T, T, float, T> lerp;    // unclamped
		internal Action<TweenerCore<T>> adjust;
		internal T startValue, endValue, end;

		internal override void Startup()
		{
			startValue = getter();
			end = endValue;
			adjust?.Invoke(this);
		}
		internal override void Apply(float p) => setter(lerp(startValue, end, p));
	}

	public sealed class Sequence : Tween
	{
		internal readonly List<(float at, Tween t, TweenCallback cb)> items = new List<(float, Tween, TweenCallback)>();
		internal float cur = -1;

		internal override Ease DefaultEase => Ease.Linear;
		internal override void Startup() { }

		internal void Add(float at, Tween t, TweenCallback cb)
		{
			if (t != null) { t.owner = this; DOTween.tweens.Remove(t); }
			int i = items.FindIndex(it => it.at > at);
			items.Insert(i < 0 ? items.Count : i, (at, t, cb));
			duration = Math.Max(duration, at + (t != null ? t.Full : 0));
		}

		internal override void Position(int k, float local)
		{
			float st = Eased(k, local) * duration;
			if (st >= cur)
				foreach (var (at, t, cb) in items.ToArray())
				{
					if (t != null && t.active) t.Goto(st - at);
					else if (cb != null && at > cur && at <= st) Call(cb);
				}
			else
				for (int i = items.Count - 1; i >= 0; i--)
				{
					var (at, t, cb) = items[i];
					if (t != null && t.active) t.Goto(st - at);
					else if (cb != null && at >= st && at < cur) Call(cb);
				}
			cur = st;
		}

		internal override void Rewind() { RewindItems(false); base.Rewind(); }

		// Restart and Incremental loops play the nested tweens again; Incremental ones go on from where they ended.
		internal override void NextLoop() { if (loopType != LoopType.Yoyo) RewindItems(loopType == LoopType.Incremental); }

		void RewindItems(bool increment)
		{
			if (increment) Increment();
			for (int i = items.Count - 1; i >= 0; i--) items[i].t?.Rewind();
			cur = -1;
		}

		void Increment()
		{
			foreach (var it in items)
				if (it.t is Sequence s) s.Increment();
				else if (it.t is Tweener tw) tw.inc += tw.loopType == LoopType.Incremental ? tw.Loops : tw.loopType == LoopType.Yoyo ? tw.Loops & 1 : 1;
		}

		internal override void Deactivate()
		{
			base.Deactivate();
			foreach (var it in items) it.t?.Deactivate();
		}
	}
}
