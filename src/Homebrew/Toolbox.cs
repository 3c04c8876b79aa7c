using System;
using System.Collections.Generic;

namespace Homebrew
{
	/// <summary>
	/// The game's services and assets, one object per class.
	/// </summary>
	public static class Toolbox
	{
		private static readonly Dictionary<Type, object> items = new Dictionary<Type, object>();

		/// <summary>
		/// Makes a T and registers it; an IAwake gets OnAwake at once, so later Adds can use it.
		/// </summary>
		public static T Add<T>() where T : new()
		{
			T item = new T();
			Add(item);
			IAwake awake = item as IAwake;
			if (awake != null) awake.OnAwake();
			return item;
		}

		public static void Add(object item)
		{
			items[item.GetType()] = item;
		}

		public static T Get<T>() where T : class
		{
			object item;
			items.TryGetValue(typeof(T), out item);
			return item as T;
		}

		/// <summary>
		/// Disposes every processing and every DataGame, in the order they were added, and empties
		/// the box.
		/// </summary>
		public static void Dispose()
		{
			List<object> list = new List<object>(items.Values);
			int listCount = list.Count;

			for (int i = 0; i < listCount; i++)
			{
				IDisposable disposable = list[i] as IDisposable;
				if (disposable != null) disposable.Dispose();
				DataGame data = list[i] as DataGame;
				if (data != null) data.Dispose();
			}

			items.Clear();
		}
	}
}
