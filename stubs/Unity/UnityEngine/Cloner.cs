// Stand-in for the Unity engine: copies objects for Instantiate the way Unity serialises them.
// Public and [SerializeField] fields are copied; references into the copied hierarchy point at the
// copies, other engine objects stay shared, [Serializable] classes, lists and arrays are copied
// deeply. Other fields keep their initialisers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		static readonly object Skip = new object();

		internal static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			var pairs = new List<(Component, Component)>();
			GameObject copy = CopyTree(source, map, pairs);

			foreach (var (from, to) in pairs)
			{
				CopyFields(from, to, map);
			}

			return copy;
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<(Component, Component)> pairs, Transform parent = null)
		{
			// The copy keeps the source's name unchanged in this stub, where Unity's Instantiate
			// adds (Clone) to the root copy's name.
			var copy = new GameObject(source.name);
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;

			foreach (var component in source.components)
			{
				if (component is Transform) continue;

				Component added = copy.AddComponent(component.GetType(), false);
				map[component] = added;
				pairs.Add((component, added));
			}

			foreach (var child in source.transform.children)
			{
				CopyTree(child.gameObject, map, pairs, copy.transform);
			}

			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type type = from.GetType(); type != null && type != typeof(Object); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);

					if (!serialized || field.IsInitOnly || (field.Attributes & FieldAttributes.NotSerialized) != 0) continue;

					object value = CopyValue(field.GetValue(from), field.FieldType, map);

					if (value != Skip)
					{
						field.SetValue(to, value);
					}
				}
			}
		}

		static object CopyValue(object value, Type type, Dictionary<Object, Object> map)
		{
			if (typeof(Object).IsAssignableFrom(type))
			{
				return value != null && map.TryGetValue((Object)value, out Object copy) ? copy : value;
			}

			if (type.IsValueType || type == typeof(string))
			{
				return value;
			}

			if (type.IsArray)
			{
				if (value == null) return null;

				var source = (Array)value;
				Type element = type.GetElementType();
				Array array = Array.CreateInstance(element, source.Length);

				for (int i = 0; i < source.Length; i++)
				{
					array.SetValue(CopyValue(source.GetValue(i), element, map), i);
				}

				return array;
			}

			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				if (value == null) return null;

				Type element = type.GetGenericArguments()[0];
				var list = (IList)Activator.CreateInstance(type);

				foreach (object item in (IList)value)
				{
					list.Add(CopyValue(item, element, map));
				}

				return list;
			}

			if (type.IsClass && !type.IsAbstract && (type.Attributes & TypeAttributes.Serializable) != 0)
			{
				// A null field stays null in the copy in this stub, while Unity's serializer has
				// no null for such classes and gives the copy a new instance.
				if (value == null) return null;

				object copy = Activator.CreateInstance(value.GetType(), true);
				CopyFields(value, copy, map);
				return copy;
			}

			return Skip;
		}
	}
}
