/*
 * A pooled projectile actor that registers its attack and lifetime data, is removed by the
 * lifetime behavior, and schedules its own destruction 0.1 seconds after entering a trigger whose
 * name starts with "Cube".
 */
using UnityEngine;

using Homebrew;

namespace Cellar
{
	public class ActorBullet : Actor, IPoolable
	{
		public DataAttack attack;
		public DataLifeTime lifeTime;

		private Rigidbody rigidbody;

		public ActorBullet()
		{ }

		protected override void SetupBehaviors()
		{
			Add<BehaviorLifeTime>(true);
			rigidbody = GetComponent<Rigidbody>();
		}

		protected override void SetupData()
		{
			Add(attack);
			Add(lifeTime);
		}

		protected override void OnDespawn()
		{
			base.OnDespawn();

			if (rigidbody != null)
			{
				// Zeroes the velocity so a reused instance does not keep its old momentum when it
				// is spawned again.
				rigidbody.velocity = Vector3.zero;
			}
		}

		private void OnTriggerEnter(Collider other)
		{
			if (other.name.StartsWith("Cube", System.StringComparison.Ordinal))
			{
				Timer.Add(0.1f, HandleDestroyGO);
			}
		}
	}
}
