// Stand-in for DOTween (DG.Tweening): the tweens the game's scripts start, interpolating their target
// over the given seconds of scaled time, advanced each frame by a hidden object kept on load.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
	public delegate void TweenCallback ();

	// DOTween's default ease is OutQuad; the scripts name only Linear.
	public enum Ease { OutQuad, Linear }

	/// <summary>
	/// Unlike DOTween's tweens, this one supports only an ease and a completion callback, with no
	/// delay, loops or pause.
	/// </summary>
	public class Tween {
		static TweenRunner runner;
		internal readonly UnityEngine.Object target;
		readonly float duration;
		readonly Action<float> apply;
		Ease ease = Ease.OutQuad;
		TweenCallback onComplete;
		float elapsed;
		internal bool alive = true;

		internal Tween (UnityEngine.Object target, float duration, Action<float> apply) {
			this.target = target;
			this.duration = duration;
			this.apply = apply;
			if (runner == null) {
				GameObject go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<TweenRunner>();
			}
			runner.tweens.Add(this);
		}

		public Tween SetEase (Ease ease) { this.ease = ease; return this; }
		public Tween OnComplete (TweenCallback action) { onComplete = action; return this; }

		public void Kill (bool complete) {
			if (complete && alive) Step(duration);
			alive = false;
		}

		internal void Step (float dt) {
			elapsed += dt;
			float t = duration <= 0f ? 1f : Math.Min(1f, elapsed / duration);
			apply(ease == Ease.Linear ? t : t * (2f - t));
			if (t < 1f) return;
			alive = false;
			if (onComplete != null) onComplete();
		}
	}

	class TweenRunner : MonoBehaviour {
		internal readonly List<Tween> tweens = new List<Tween>();

		// A tween whose target was destroyed stops.
		void Update () {
			foreach (Tween t in tweens.ToArray()) {
				if (t.alive && t.target != null) t.Step(Time.deltaTime);
				if (!t.alive || t.target == null) tweens.Remove(t);
			}
		}
	}

	public static class ShortcutExtensions {
		public static Tween DOScale (this Transform t, Vector3 to, float duration) {
			Vector3 from = t.localScale;
			return new Tween(t, duration, k => t.localScale = Vector3.Lerp(from, to, k));
		}

		public static Tween DOScaleY (this Transform t, float to, float duration) {
			float from = t.localScale.y;
			return new Tween(t, duration, k => t.localScale = new Vector3(t.localScale.x, Mathf.Lerp(from, to, k), t.localScale.z));
		}

		public static Tween DOLocalMove (this Transform t, Vector3 to, float duration) {
			Vector3 from = t.localPosition;
			return new Tween(t, duration, k => t.localPosition = Vector3.Lerp(from, to, k));
		}

		// The shortest way round to the given angles.
		public static Tween DORotate (this Transform t, Vector3 to, float duration) {
			Quaternion from = t.rotation, end = Quaternion.Euler(to);
			return new Tween(t, duration, k => t.rotation = Quaternion.Slerp(from, end, k));
		}

		public static Tween DOColor (this SpriteRenderer r, Color to, float duration) {
			Color from = r.color;
			return new Tween(r, duration, k => r.color = Color.Lerp(from, to, k));
		}
	}
}
