/*
 * Finds scene objects by name with GameObject.Find and caches the transforms it finds.
 * WorldParenters values map to fixed root object names, and Dispose empties the cache.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

namespace Homebrew
{
	public class ProcessingScene : IDisposable
	{
		public static ProcessingScene Default;

		protected readonly Dictionary<string, Transform> sceneObjs = new Dictionary<string, Transform>();

		public ProcessingScene()
		{ }

		public void Dispose()
		{
			sceneObjs.Clear();
		}

		public Transform Get(string id)
		{
			Transform tr;
			bool found = sceneObjs.TryGetValue(id, out tr);

			if (!found)
			{
				GameObject go = GameObject.Find(id);

				if (go)
				{
					tr = go.transform;
				}

				// Names that are not found are not cached, so later calls search the scene again.
				if (tr)
				{
					sceneObjs.Add(id, tr);
				}
			}

			return tr;
		}

		public Transform Get(WorldParenters parent)
		{
			switch (parent)
			{
				case WorldParenters.Level: return Get("Dynamic");
				case WorldParenters.UI: return Get("[UI]");
				case WorldParenters.None: return Get("[SCENE]");
			}

			// Any other enum value yields null.
			return null;
		}
	}
}
