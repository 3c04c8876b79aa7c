using UnityEngine;

namespace Homebrew
{
	public static class PoolExtensions
	{
		/// <summary>
		/// An active instance of the prefab from the pool, under parent or else the level object,
		/// at position; an IPoolable actor then gets Spawn(true).
		/// </summary>
		public static Transform Populate(this object obj, Pool pool, GameObject prefab, Vector3 position = default,
			Quaternion rotation = default, Transform parent = null)
		{
			GameObject go = Toolbox.Get<ProcessingGoPool>().pools[(int)pool].Spawn(prefab);
			go.transform.parent = parent != null ? parent : ProcessingScene.Default.Get(WorldParenters.Level);
			go.transform.position = position;
			go.SetActive(true);
			IPoolable poolable = go.GetComponent<IPoolable>();
			if (poolable != null) poolable.Spawn(true);
			return go.transform;
		}
	}
}
