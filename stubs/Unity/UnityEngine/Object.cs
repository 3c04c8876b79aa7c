// Stand-in for the Unity engine: the base of every engine object. A destroyed object compares
// equal to null and converts to false, as in Unity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// Copies a GameObject with its children, or the GameObject of a component and returns the
		/// copy's matching component. The copy is placed at the root, where the original stands.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Cloner.Copy(source, map);
			copy.transform.localPosition = source.transform.position;

			if (copy.activeInHierarchy)
			{
				copy.Wake();
			}

			return (T)map[original];
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				go.DestroyTree();
			}
			else if (obj is Component component)
			{
				component.gameObject.DestroyComponent(component);
			}
		}

		/// <summary>
		/// The components of type T on active objects.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();

			foreach (GameObject go in GameObject.all)
			{
				if (go.activeInHierarchy) found.AddRange(go.components.OfType<T>());
			}

			return found.ToArray();
		}

		public static implicit operator bool(Object obj)
		{
			return !IsNull(obj);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		static bool IsNull(Object obj)
		{
			return ReferenceEquals(obj, null) || obj.destroyed;
		}
	}
}
