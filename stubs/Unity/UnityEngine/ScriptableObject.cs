// Stand-in for the Unity engine: the base of data assets.
using System;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			var asset = Activator.CreateInstance<T>();
			asset.name = typeof(T).Name;
			return asset;
		}
	}
}
