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

		private readonly List<Timer> timers = new List<Timer>();
		private readonly List<ITick> ticks = new List<ITick>();
		private readonly List<ITickFixed> ticksFixed = new List<ITickFixed>();

		public ProcessingUpdate()
		{ }

		public void Add(object obj)
		{
			Timer timer = obj as Timer;
			ITick tick = obj as ITick;
			ITickFixed tickFixed = obj as ITickFixed;

			if (timer != null) timers.Add(timer);
			if (tick != null) ticks.Add(tick);
			if (tickFixed != null) ticksFixed.Add(tickFixed);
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
