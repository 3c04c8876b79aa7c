// Stand-in for the Unity engine: the base of everything attached to a GameObject.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			var found = new List<T>();
			GetComponentsInChildren(found);
			return found.Count > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			GetComponentsInChildren(found);
			return found.ToArray();
		}

		/// <summary>
		/// Fills result with the components of the active objects from this one down, itself first.
		/// </summary>
		public void GetComponentsInChildren<T>(List<T> result)
		{
			result.Clear();

			foreach (var go in gameObject.Tree())
			{
				if (!go.activeInHierarchy) continue;

				foreach (var component in go.components)
				{
					if (component is T found) result.Add(found);
				}
			}
		}

		public T GetComponentInParent<T>()
		{
			for (Transform current = transform; current != null; current = current.parent)
			{
				var found = current.gameObject.GetComponent<T>();
				if (found != null) return found;
			}

			return default(T);
		}
	}
}
