using System;

namespace Homebrew
{
	/// <summary>
	/// Runs an action once, after some seconds of framework time.
	/// </summary>
	public class Timer
	{
		private float left;
		private Action action;
		private bool done;

		public static Timer Add(float seconds, Action action)
		{
			var timer = new Timer { left = seconds, action = action };
			ProcessingUpdate.Default.Add(timer);
			return timer;
		}

		public void Kill()
		{
			done = true;
		}

		/// <summary>
		/// Counts down and fires when the time is up; true once the timer is done.
		/// </summary>
		internal bool Tick(float deltaTime)
		{
			if (done) return true;

			left -= deltaTime;
			if (left > 0f) return false;

			done = true;
			action();
			return true;
		}
	}
}
