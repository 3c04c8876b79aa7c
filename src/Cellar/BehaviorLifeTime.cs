/*
 * Destroys its actor after the bound lifetime, using a timer started on spawn and cancelled
 * otherwise.
 */
using Homebrew;

namespace Cellar
{
	public class BehaviorLifeTime : ActorBehavior, IPoolable
	{
		[Bind] private DataLifeTime lifeTime;

		private Timer timer;

		public BehaviorLifeTime()
		{ }

		public void Spawn(bool arg)
		{
			// A zero or negative lifetime never schedules destruction. Spawn(false) kills any
			// pending timer, so a despawned actor is not destroyed later.
			if (arg && lifeTime.lifeTime > 0)
			{
				timer = Timer.Add(lifeTime.lifeTime, () =>
				{
					actor.HandleDestroyGO();
					timer = null;
				});
			}
			else if (timer != null)
			{
				timer.Kill();
				timer = null;
			}
		}
	}
}
