// Stand-in for the DOTween tween library, with the members the game calls. Tweens run frame by
// frame in the engine stand-in's loop, on scaled time or, with SetUpdate(true), on unscaled time.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public enum Ease
	{
		Linear,
		InBack,
		OutBack
	}

	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
	public delegate void TweenCallback();

	public class Tween
	{
		internal object target;
		internal float duration, delay, elapsed;
		internal bool isIndependentUpdate;
		internal Ease ease = Ease.Linear;
		internal TweenCallback onComplete;
		// Takes the start values when the tween starts; gives the setter of an eased 0..1 position.
		internal Func<Action<float>> begin;
		private Action<float> apply;

		/// <summary>
		/// Stops the tween; with complete it first goes to its end and calls OnComplete.
		/// </summary>
		public void Kill(bool complete = false)
		{
			if (!DOTween.tweens.Remove(this))
				return;
			if (complete)
				Finish();
		}

		/// <summary>
		/// Moves the tween on by one frame; false once it has ended.
		/// </summary>
		internal bool Update()
		{
			float dt = isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
			if (delay > 0f)
			{
				delay -= dt;
				if (delay > 0f)
					return true;
				dt = -delay;
			}
			elapsed += dt;
			if (elapsed < duration)
			{
				(apply ??= begin())(Eased(elapsed / duration));
				return true;
			}
			DOTween.tweens.Remove(this);
			Finish();
			return false;
		}

		private void Finish()
		{
			(apply ??= begin())(1f);
			onComplete?.Invoke();
		}

		private float Eased(float t)
		{
			const float s = 1.70158f;
			switch (ease)
			{
				case Ease.InBack:
					return t * t * ((s + 1f) * t - s);
				case Ease.OutBack:
					t -= 1f;
					return t * t * ((s + 1f) * t + s) + 1f;
				default:
					return t;
			}
		}
	}

	public class Tweener : Tween
	{
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		static DOTween()
		{
			PlayerLoop.onUpdate += () =>
			{
				foreach (Tween tween in tweens.ToArray())
					if (tweens.Contains(tween))
						tween.Update();
			};
			PlayerLoop.onSceneLoad += tweens.Clear;
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
			Play(null, duration, () =>
			{
				float start = getter();
				return t => setter(start + (endValue - start) * t);
			});

		internal static Tweener Play(object target, float duration, Func<Action<float>> begin)
		{
			Tweener tween = new Tweener { target = target, duration = duration, begin = begin };
			tweens.Add(tween);
			return tween;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			t.isIndependentUpdate = isIndependentUpdate;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration) =>
			DOTween.Play(target, duration, () =>
			{
				float start = target.anchoredPosition.x;
				return t => target.anchoredPosition = new Vector2(start + (endValue - start) * t, target.anchoredPosition.y);
			});

		public static Tweener DOFade(this Image target, float endValue, float duration) =>
			DOTween.Play(target, duration, () =>
			{
				float start = target.color.a;
				return t => target.color = new Color(target.color.r, target.color.g, target.color.b, start + (endValue - start) * t);
			});

		/// <summary>
		/// Shakes the scale by up to strength, fading out, and ends on the starting scale.
		/// </summary>
		public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength) =>
			DOTween.Play(target, duration, () =>
			{
				Vector3 start = target.localScale;
				return t => target.localScale = t >= 1f ? start : start + new Vector3(
					UnityEngine.Random.Range(-strength.x, strength.x),
					UnityEngine.Random.Range(-strength.y, strength.y),
					UnityEngine.Random.Range(-strength.z, strength.z)) * (1f - t);
			});

		/// <summary>
		/// Kills the tweens of this target, completing them first with complete; returns how many.
		/// </summary>
		public static int DOKill(this Component target, bool complete = false)
		{
			List<Tween> killed = DOTween.tweens.FindAll(t => ReferenceEquals(t.target, target));
			foreach (Tween tween in killed)
				tween.Kill(complete);
			return killed.Count;
		}
	}
}
