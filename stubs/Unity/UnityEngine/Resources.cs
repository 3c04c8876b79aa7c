// Stand-in for the Unity engine: assets loaded by path, from a table that the player program fills.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>
		/// The stand-in's own entry, not Unity API: enters an asset under its path.
		/// </summary>
		public static void Register(string path, Object asset)
		{
			assets[path] = asset;
		}

		public static Object Load(string path)
		{
			assets.TryGetValue(path, out Object asset);
			return asset;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}
	}
}
