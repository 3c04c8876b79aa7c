/*
 * Caches Resources assets by id so each id is loaded only once. Get loads the asset by type from
 * the id path, and GetPrefab loads a GameObject under "Prefabs/".
 */
using UnityEngine;

using System.Collections.Generic;

namespace Homebrew
{
	public class ProcessingResources
	{
		public static ProcessingResources Default;

		private Dictionary<string, Object> entities = new Dictionary<string, Object>();

		public ProcessingResources()
		{ }

		public static T Get<T>(string id) where T : UnityEngine.Object
		{
			Object res;
			bool found = Default.entities.TryGetValue(id, out res);

			if (!found)
			{
				res = Resources.Load<T>(id);
				// A failed load is cached as null too, so a missing asset is never retried.
				Default.entities.Add(id, res);
			}

			return res as T;
		}

		public static T GetPrefab<T>(string id) where T : UnityEngine.Object
		{
			Object res;
			bool found = Default.entities.TryGetValue(id, out res);

			if (!found)
			{
				res = Resources.Load("Prefabs/" + id) as GameObject;
				// Get and GetPrefab share one dictionary, so an id returns whatever the first call
				// loaded, and "as T" yields null if that type differs.
				Default.entities.Add(id, res);
			}

			return res as T;
		}
	}
}
