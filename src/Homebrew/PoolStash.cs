using System.Collections.Generic;
using UnityEngine;

namespace Homebrew
{
	/// <summary>
	/// Inactive copies of prefabs, kept under the level object for reuse.
	/// </summary>
	public class PoolStash
	{
		private readonly Dictionary<GameObject, Stack<GameObject>> stashed = new Dictionary<GameObject, Stack<GameObject>>();
		private readonly Dictionary<GameObject, GameObject> prefabs = new Dictionary<GameObject, GameObject>();

		public PoolStash()
		{ }

		/// <summary>
		/// Makes amount copies of the prefab at once; amountPerTick and tickRate would spread the
		/// work over frames, which nothing here needs.
		/// </summary>
		public void PopulateWith(GameObject prefab, int amount, int amountPerTick, int tickRate)
		{
			for (int i = 0; i < amount; i++)
			{
				Despawn(Create(prefab));
			}
		}

		/// <summary>
		/// A stashed copy of the prefab, or a new one when none is left.
		/// </summary>
		public GameObject Spawn(GameObject prefab)
		{
			Stack<GameObject> stack;
			if (stashed.TryGetValue(prefab, out stack) && stack.Count > 0)
			{
				return stack.Pop();
			}

			return Create(prefab);
		}

		/// <summary>
		/// Takes back a copy made here: an IPoolable gets Spawn(false), then it is deactivated and
		/// stashed. False for an object from elsewhere.
		/// </summary>
		public bool Despawn(GameObject go)
		{
			GameObject prefab;
			Stack<GameObject> stack;
			if (!prefabs.TryGetValue(go, out prefab)) return false;

			if (!stashed.TryGetValue(prefab, out stack))
			{
				stack = stashed[prefab] = new Stack<GameObject>();
			}

			if (stack.Contains(go)) return true;

			if (go.activeSelf)
			{
				IPoolable poolable = go.GetComponent<IPoolable>();
				if (poolable != null) poolable.Spawn(false);
				go.SetActive(false);
			}

			stack.Push(go);
			return true;
		}

		GameObject Create(GameObject prefab)
		{
			GameObject go = Object.Instantiate(prefab);
			go.SetActive(false);
			go.transform.parent = ProcessingScene.Default.Get(WorldParenters.Level);
			prefabs[go] = prefab;
			return go;
		}
	}
}
