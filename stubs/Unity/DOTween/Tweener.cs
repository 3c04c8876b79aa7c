// Stand-in for DOTween (DG.Tweening): a tween of one value over a duration.
using System;

namespace DG.Tweening
{
	public class Tweener : Tween
	{
		readonly float duration;
		readonly Func<Action<float>> begin;

		Action<float> apply;
		float elapsed;

		/// <summary>
		/// begin takes the start value when the tween starts to play, and returns what moves the
		/// value by the eased progress, from 0 to exactly 1.
		/// </summary>
		internal Tweener(float duration, Func<Action<float>> begin)
		{
			this.duration = duration;
			this.begin = begin;
		}

		protected override float Play(float deltaTime)
		{
			if (apply == null)
			{
				apply = begin();
			}

			elapsed += deltaTime;
			float progress = duration > 0f ? Math.Min(1f, elapsed / duration) : 1f;
			apply(Evaluate(progress));

			return elapsed >= duration ? elapsed - duration : -1f;
		}

		protected override void Rewind()
		{
			elapsed = 0f;
			apply?.Invoke(0f);
		}

		float Evaluate(float progress)
		{
			switch (ease)
			{
				case Ease.InSine: return progress >= 1f ? 1f : 1f - (float)Math.Cos(progress * Math.PI / 2);
				case Ease.OutSine: return progress >= 1f ? 1f : (float)Math.Sin(progress * Math.PI / 2);
				default: return progress;
			}
		}
	}
}
