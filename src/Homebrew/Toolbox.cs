using System;
using System.Collections.Generic;
using System.Linq;

namespace Homebrew
{
	/// <summary>
	/// The game's services and assets, one object per class.
	/// </summary>
	public static class Toolbox
	{
		static readonly Dictionary<Type, object> items = new Dictionary<Type, object>();

		/// <summary>
		/// Makes a T and registers it; an IAwake gets OnAwake at once, so later Adds can use it.
		/// </summary>
		public static T Add<T>() where T : new()
		{
			T item = new T();
			Add(item);
			(item as IAwake)?.OnAwake();
			return item;
		}

		public static void Add(object item)
		{
			items[item.GetType()] = item;
		}

		public static T Get<T>() where T : class
		{
			items.TryGetValue(typeof(T), out object item);
			return item as T;
		}

		/// <summary>
		/// Disposes every processing and every DataGame, in the order they were added, and empties
		/// the box.
		/// </summary>
		public static void Dispose()
		{
			foreach (object item in items.Values.ToArray())
			{
				(item as IDisposable)?.Dispose();
				(item as DataGame)?.Dispose();
			}

			items.Clear();
		}
	}
}
