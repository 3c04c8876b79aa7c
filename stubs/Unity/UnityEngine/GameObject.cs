// Stand-in for the Unity engine: a scene object with its components. Activation and destruction
// run the components' lifecycle messages as Unity does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		/// <summary>
		/// Every live object, in the order it was made.
		/// </summary>
		internal static readonly List<GameObject> all = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();

		bool active = true;

		/// <summary>
		/// Any string is taken as a tag in this stub, where Unity throws when given a tag that is
		/// not defined in the project.
		/// </summary>
		public string tag = "Untagged";

		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			all.Add(this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value == active) return;

			bool was = activeInHierarchy;
			active = value;
			Refresh(was);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T), true);
		}

		public T GetComponent<T>()
		{
			foreach (var component in components)
			{
				if (component is T found) return found;
			}

			return default(T);
		}

		public static GameObject Find(string name)
		{
			// This stub matches the whole name only, while Unity also reads a name containing / as
			// a path through the hierarchy.
			return all.Find(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return all.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		internal Component AddComponent(Type type, bool wake)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			Attach(component);

			if (wake && activeInHierarchy && component is Behaviour behaviour)
			{
				behaviour.Wake();
			}

			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		/// <summary>
		/// This object and all below it, parents first.
		/// </summary>
		internal List<GameObject> Tree()
		{
			var list = new List<GameObject> { this };

			for (int i = 0; i < list.Count; i++)
			{
				foreach (var child in list[i].transform.children)
				{
					list.Add(child.gameObject);
				}
			}

			return list;
		}

		internal List<Behaviour> TreeBehaviours()
		{
			var list = new List<Behaviour>();

			foreach (var go in Tree())
			{
				foreach (var component in go.components)
				{
					if (component is Behaviour behaviour) list.Add(behaviour);
				}
			}

			return list;
		}

		internal void Refresh(bool wasActive)
		{
			if (!wasActive && activeInHierarchy)
			{
				Wake();
			}
			else if (wasActive && !activeInHierarchy)
			{
				TreeBehaviours().ForEach(behaviour => behaviour.Sleep());
			}
		}

		internal void Wake()
		{
			foreach (var behaviour in TreeBehaviours())
			{
				if (behaviour.gameObject.activeInHierarchy)
				{
					behaviour.Wake();
				}
			}
		}

		internal void DestroyTree()
		{
			if (destroyed) return;

			List<Behaviour> behaviours = TreeBehaviours();
			behaviours.ForEach(behaviour => behaviour.Sleep());
			behaviours.ForEach(behaviour => behaviour.Kill());

			foreach (var go in Tree())
			{
				go.destroyed = true;
				go.components.ForEach(component => component.destroyed = true);
				all.Remove(go);
			}

			transform.parent = null;
		}

		internal void DestroyComponent(Component component)
		{
			if (component is Behaviour behaviour)
			{
				behaviour.Sleep();
				behaviour.Kill();
			}

			component.destroyed = true;
			components.Remove(component);
		}
	}
}
