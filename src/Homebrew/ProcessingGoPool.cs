/*
 * Despawn tries each stash in Pool order; only the stash that made the object takes it, the others
 * return false.
 */
namespace Homebrew
{
	/// <summary>
	/// One stash per Pool.
	/// </summary>
	public class ProcessingGoPool
	{
		public readonly PoolStash[] pools = { new PoolStash(), new PoolStash() };

		public ProcessingGoPool()
		{ }

		public void Despawn(UnityEngine.GameObject go)
		{
			foreach (PoolStash stash in pools)
			{
				if (stash.Despawn(go)) return;
			}
		}
	}
}
