// Stand-in for DOTween (DG.Tweening): the base of tweens and sequences, with the chain methods.
using System;

namespace DG.Tweening
{
	public abstract class Tween
	{
		float delay;
		float delayLeft;
		Action onComplete;

		protected Ease ease;

		internal bool autoKill = true;
		internal bool paused;
		internal bool killed;
		internal bool complete;
		internal bool nested;

		public Tween SetEase(Ease ease)
		{
			this.ease = ease;
			return this;
		}

		public Tween SetDelay(float delay)
		{
			this.delay = delay;
			delayLeft = delay;
			return this;
		}

		public Tween OnComplete(Action action)
		{
			onComplete = action;
			return this;
		}

		public Tween SetAutoKill(bool autoKill)
		{
			this.autoKill = autoKill;
			return this;
		}

		public Tween Pause()
		{
			paused = true;
			return this;
		}

		/// <summary>
		/// Rewinds to the start values and plays again, delay included.
		/// </summary>
		public void Restart()
		{
			paused = false;
			complete = false;
			delayLeft = delay;
			Rewind();
		}

		/// <summary>
		/// Stops the tween where it is; OnComplete does not run.
		/// </summary>
		public void Kill()
		{
			killed = true;
		}

		/// <summary>
		/// Waits out the delay, then plays; returns the time left over once it completes, or -1
		/// while it runs.
		/// </summary>
		internal float Advance(float deltaTime)
		{
			if (killed || paused || complete) return -1f;

			if (delayLeft > 0f)
			{
				delayLeft -= deltaTime;
				if (delayLeft > 0f) return -1f;

				deltaTime = -delayLeft;
				delayLeft = 0f;
			}

			float left = Play(deltaTime);
			if (left < 0f) return -1f;

			complete = true;
			onComplete?.Invoke();
			return left;
		}

		protected abstract float Play(float deltaTime);

		protected abstract void Rewind();
	}
}
