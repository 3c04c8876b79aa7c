/*
 * A signal bus keyed by the hash code of a signal type. Receivers register per type, and Send
 * calls HandleSignal on each receiver listed for T. Add(object) and Remove(object) register or
 * unregister an object under the type argument of every IReceive<> and IReceiveGlobal<> it
 * implements; global ones go to the Default instance. Removal is delayed by a timer so a list is
 * not changed while Send iterates it.
 */
using System;
using System.Collections.Generic;

namespace Homebrew
{
	[Serializable]
	public class ProcessingSignals : IComponent, IDisposable
	{
		public static ProcessingSignals Default;

		public readonly Dictionary<int, List<IRecieve>> signals = new Dictionary<int, List<IRecieve>>();

		public ProcessingSignals()
		{ }

		/// <summary>
		/// Called with no argument, it passes default(T) to every receiver. A type with no
		/// registrations is silently ignored.
		/// </summary>
		public void Send<T>(T val = default(T))
		{
			List<IRecieve> cachedSignals;
			if (!signals.TryGetValue(typeof(T).GetHashCode(), out cachedSignals)) return;

			// The count is read once, so receivers added during dispatch are not called until the
			// next Send.
			int cachedSignalsSize = cachedSignals.Count;

			for (int i = 0; i < cachedSignalsSize; i++)
			{
				(cachedSignals[i] as IReceive<T>).HandleSignal(val);
			}
		}

		public void Add<T>(IRecieve recieve)
		{
			List<IRecieve> cachedSignals;

			// The same receiver added twice is stored twice and gets each signal twice.
			if (signals.TryGetValue(typeof(T).GetHashCode(), out cachedSignals))
			{
				cachedSignals.Add(recieve);
			}
			else
			{
				signals.Add(typeof(T).GetHashCode(), new List<IRecieve>() { recieve });
			}
		}

		public void Remove<T>(IRecieve recieve)
		{
			// The removal runs after Time.DeltaTime, so the receiver still gets signals sent
			// before then.
			Timer.Add(Time.DeltaTime, () =>
			{
				List<IRecieve> cachedSignals;

				if (signals.TryGetValue(typeof(T).GetHashCode(), out cachedSignals))
				{
					// List.Remove drops only the first matching entry.
					cachedSignals.Remove(recieve);
				}
			});
		}

		public void Add(IRecieve recieve, Type type)
		{
			List<IRecieve> cachedSignals;

			if (signals.TryGetValue(type.GetHashCode(), out cachedSignals))
			{
				cachedSignals.Add(recieve);
			}
			else
			{
				signals.Add(type.GetHashCode(), new List<IRecieve>() { recieve });
			}
		}

		public void Remove(IRecieve recieve, Type type)
		{
			Timer.Add(Time.DeltaTime, () =>
			{
				List<IRecieve> cachedSignals;

				if (signals.TryGetValue(type.GetHashCode(), out cachedSignals))
				{
					cachedSignals.Remove(recieve);
				}
			});
		}

		public void Add(object obj)
		{
			IRecieve r = obj as IRecieve;
			if (r == null) return;

			Type[] types = obj.GetType().GetInterfaces();

			foreach (Type t in types)
			{
				// IReceiveGlobal types always register on the shared Default bus, even when Add is
				// called on another instance. IReceive types register on this instance.
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IReceiveGlobal<>))
				{
					ProcessingSignals.Default.Add(r, t.GetGenericArguments()[0]);
				}
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IReceive<>))
				{
					Add(r, t.GetGenericArguments()[0]);
				}
			}
		}

		public void Remove(object obj)
		{
			IRecieve r = obj as IRecieve;
			if (r == null) return;

			Type[] types = obj.GetType().GetInterfaces();

			foreach (Type t in types)
			{
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IReceiveGlobal<>))
				{
					ProcessingSignals.Default.Remove(r, t.GetGenericArguments()[0]);
				}
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IReceive<>))
				{
					Remove(r, t.GetGenericArguments()[0]);
				}
			}
		}

		/// <summary>
		/// Drops every registration for every signal type.
		/// </summary>
		public void Dispose()
		{
			signals.Clear();
		}
	}
}
