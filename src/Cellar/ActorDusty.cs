/*
 * A pooled particle effect actor whose particle system plays on spawn and stops on despawn; the
 * lifetime behavior destroys it once its configured lifetime runs out.
 */
using UnityEngine;

using Homebrew;

namespace Cellar
{
	public class ActorDusty : Actor, IPoolable
	{
		public DataLifeTime lifeTime;

		private ParticleSystem particles;

		public ActorDusty()
		{ }

		protected override void SetupBehaviors()
		{
			Add<BehaviorLifeTime>(true);
			particles = GetComponent<ParticleSystem>();
		}

		protected override void SetupData()
		{
			Add(lifeTime);
		}

		protected override void OnSpawn()
		{
			base.OnSpawn();

			particles.Play();
		}

		protected override void OnDespawn()
		{
			base.OnDespawn();

			particles.Stop();
		}
	}
}
