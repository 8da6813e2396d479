// Stand-in for DOTween (DG.Tweening): the shortcut extensions, tween settings and kill, pause and play
// calls that the game's scripts make. Tweens really interpolate each frame (run by Host after the
// coroutines) with the named eases; a delay waits first and start values are taken when it ends.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Only these nine eases exist here, while DOTween offers many more, such as the In and InOut
	/// form of each curve.
	/// </summary>
	public enum Ease { Linear, OutSine, InOutSine, OutQuad, OutBack, InOutBack, OutElastic, InOutElastic, OutBounce }
	/// <summary>
	/// LoopType.Yoyo, which DOTween has, is not defined here, so a looping tween can only restart
	/// or add its change again.
	/// </summary>
	public enum LoopType { Restart, Incremental }
	public enum RotateMode { Fast, LocalAxisAdd }
	public delegate void TweenCallback();

	public class Tween
	{
		internal Component target;
		internal double duration, delay, elapsed;
		internal int loops = 1, loopsDone;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onComplete;
		internal bool started, paused;
		internal Action startup, advance;
		internal Action<float> apply;

		public Tween SetEase(Ease ease) { this.ease = ease; return this; }
		public Tween SetDelay(float delay) { this.delay = delay; return this; }
		public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

		/// <summary>-1 never ends; Restart jumps back each loop, Incremental adds the change again.</summary>
		public Tween SetLoops(int loops, LoopType loopType = LoopType.Restart)
		{
			this.loops = loops;
			this.loopType = loopType;
			return this;
		}

		internal void Update(float deltaTime)
		{
			elapsed += deltaTime;
			double time = elapsed - delay;
			if (time < -1e-4)
				return;
			if (!started)
			{
				started = true;
				startup();
			}
			while (time - loopsDone * duration >= duration - 1e-4)
			{
				loopsDone++;
				if (loops >= 0 && loopsDone >= loops)
				{
					apply(1);
					DOTween.tweens.Remove(this);
					onComplete?.Invoke();
					return;
				}
				if (loopType == LoopType.Incremental)
					advance();
			}
			apply(Eases.Evaluate(ease, (float)((time - loopsDone * duration) / duration)));
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		/// <summary>Kills the tweens of that target without completing them.</summary>
		public static int Kill(object target) => tweens.RemoveAll(t => ReferenceEquals(t.target, target));

		internal static void Update(float deltaTime)
		{
			foreach (Tween tween in tweens.ToList())
			{
				if (!tweens.Contains(tween))
					continue;
				if (!tween.target)
					tweens.Remove(tween);
				else if (!tween.paused)
					tween.Update(deltaTime);
			}
		}

		internal static Tween Add(Component target, float duration, Action startup, Action<float> apply, Action advance)
		{
			Tween tween = new Tween { target = target, duration = Math.Max(duration, 1e-3f), startup = startup, apply = apply, advance = advance };
			tweens.Add(tween);
			return tween;
		}

		internal static Tween To(Component target, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end, float duration)
		{
			Vector3 start = default, change = default;
			return Add(target, duration, () => { start = get(); change = end(start) - start; }, f => set(start + change * f), () => start += change);
		}
	}

	public static class ShortcutExtensions
	{
		/// <summary>
		/// The snapping argument is ignored here; in DOTween, true rounds every value to whole
		/// numbers.
		/// </summary>
		public static Tween DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
			DOTween.To(t, () => t.position, v => t.position = v, s => endValue, duration);

		public static Tween DOMoveX(this Transform t, float endValue, float duration) =>
			DOTween.To(t, () => t.position, v => t.position = new Vector3(v.x, t.position.y, t.position.z), s => new Vector3(endValue, s.y, s.z), duration);

		public static Tween DOLocalMove(this Transform t, Vector3 endValue, float duration) =>
			DOTween.To(t, () => t.localPosition, v => t.localPosition = v, s => endValue, duration);

		public static Tween DOScale(this Transform t, Vector3 endValue, float duration) =>
			DOTween.To(t, () => t.localScale, v => t.localScale = v, s => endValue, duration);

		/// <summary>Moves to the end value while arcing up by the jump power, numJumps times.</summary>
		public static Tween DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration)
		{
			Vector3 start = default;
			return DOTween.Add(t, duration, () => start = t.localPosition, f =>
			{
				float jump = f * numJumps - MathF.Floor(f * numJumps);
				t.localPosition = Vector3.LerpUnclamped(start, endValue, f) + Vector3.up * (f >= 1 ? 0 : jumpPower * 4 * jump * (1 - jump));
			}, () => { });
		}

		public static Tween DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Rotate(t, endValue, duration, mode, false);
		public static Tween DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Rotate(t, endValue, duration, mode, true);

		/// <summary>LocalAxisAdd adds the angles about the local axes; Fast turns the short way to them.</summary>
		static Tween Rotate(Transform t, Vector3 angles, float duration, RotateMode mode, bool local)
		{
			Quaternion start = default;
			Vector3 from = default, change = default;
			return DOTween.Add(t, duration, () =>
			{
				start = mode == RotateMode.LocalAxisAdd || local ? t.localRotation : t.rotation;
				from = start.eulerAngles;
				change = mode == RotateMode.LocalAxisAdd ? angles
					: new Vector3(Mathf.DeltaAngle(from.x, angles.x), Mathf.DeltaAngle(from.y, angles.y), Mathf.DeltaAngle(from.z, angles.z));
			}, f =>
			{
				if (mode == RotateMode.LocalAxisAdd)
					t.localRotation = start * Quaternion.Euler(change * f);
				else if (local)
					t.localRotation = Quaternion.Euler(from + change * f);
				else
					t.rotation = Quaternion.Euler(from + change * f);
			}, () =>
			{
				start = start * Quaternion.Euler(change);
				from += change;
			});
		}

		public static Tween DOColor(this SpriteRenderer target, Color endValue, float duration)
		{
			Color start = default;
			return DOTween.Add(target, duration, () => start = target.color, f => target.color = Color.LerpUnclamped(start, endValue, f), () => { });
		}

		public static int DOKill(this Component target) => DOTween.Kill(target);

		/// <summary>
		/// DOPause and DOPlay return nothing here, while DOTween's return how many tweens they
		/// paused or played.
		/// </summary>
		public static void DOPause(this Transform target)
		{
			foreach (Tween tween in DOTween.tweens.Where(t => t.target == target))
				tween.paused = true;
		}

		public static void DOPlay(this Transform target)
		{
			foreach (Tween tween in DOTween.tweens.Where(t => t.target == target))
				tween.paused = false;
		}
	}

	/// <summary>The named eases, shared with the iTween stand-in.</summary>
	internal static class Eases
	{
		internal static float Evaluate(Ease ease, float t)
		{
			const float back = 1.70158f, pi = MathF.PI;
			switch (ease)
			{
				case Ease.OutSine: return MathF.Sin(t * pi / 2);
				case Ease.InOutSine: return -(MathF.Cos(pi * t) - 1) / 2;
				case Ease.OutQuad: return 1 - (1 - t) * (1 - t);
				case Ease.OutBack: return 1 + (back + 1) * MathF.Pow(t - 1, 3) + back * MathF.Pow(t - 1, 2);
				case Ease.InOutBack:
					const float b = back * 1.525f;
					return t < 0.5f ? MathF.Pow(2 * t, 2) * ((b + 1) * 2 * t - b) / 2 : (MathF.Pow(2 * t - 2, 2) * ((b + 1) * (t * 2 - 2) + b) + 2) / 2;
				case Ease.OutElastic:
					return t <= 0 || t >= 1 ? t : MathF.Pow(2, -10 * t) * MathF.Sin((t * 10 - 0.75f) * (2 * pi / 3)) + 1;
				case Ease.InOutElastic:
					if (t <= 0 || t >= 1)
						return t;
					float wave = MathF.Sin((20 * t - 11.125f) * (2 * pi / 4.5f));
					return t < 0.5f ? -(MathF.Pow(2, 20 * t - 10) * wave) / 2 : MathF.Pow(2, -20 * t + 10) * wave / 2 + 1;
				case Ease.OutBounce:
					const float n = 7.5625f, d = 2.75f;
					if (t < 1 / d) return n * t * t;
					if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
					if (t < 2.5f / d) return n * (t -= 2.25f / d) * t + 0.9375f;
					return n * (t -= 2.625f / d) * t + 0.984375f;
				default: return t;
			}
		}
	}
}
