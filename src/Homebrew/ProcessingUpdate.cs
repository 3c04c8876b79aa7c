using System.Collections.Generic;

namespace Homebrew
{
	/// <summary>
	/// Runs the timers and every ITick each frame, and every ITickFixed each fixed step; the
	/// Starter drives it.
	/// </summary>
	public class ProcessingUpdate
	{
		public static ProcessingUpdate Default;

		readonly List<Timer> timers = new List<Timer>();
		readonly List<ITick> ticks = new List<ITick>();
		readonly List<ITickFixed> ticksFixed = new List<ITickFixed>();

		public void Add(object obj)
		{
			if (obj is Timer timer) timers.Add(timer);
			if (obj is ITick tick) ticks.Add(tick);
			if (obj is ITickFixed tickFixed) ticksFixed.Add(tickFixed);
		}

		public void Remove(object obj)
		{
			ticks.Remove(obj as ITick);
			ticksFixed.Remove(obj as ITickFixed);
		}

		public void Tick()
		{
			// Timers added while these run wait for the next frame.
			float deltaTime = Time.DeltaTime;
			foreach (Timer timer in timers.ToArray())
			{
				if (timer.Tick(deltaTime)) timers.Remove(timer);
			}

			foreach (ITick tick in ticks.ToArray())
			{
				tick.Tick();
			}
		}

		public void TickFixed()
		{
			foreach (ITickFixed tick in ticksFixed.ToArray())
			{
				tick.TickFixed();
			}
		}
	}
}
