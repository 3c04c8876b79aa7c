// Stand-in for the Unity engine: sends a lifecycle message to a behaviour by name, finding the
// method on its class or a base class, public or private. An exception is logged, as Unity does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

		internal static void Send(Behaviour target, string message, params object[] args)
		{
			MethodInfo method = Find(target.GetType(), message);
			if (method == null || method.GetParameters().Length != args.Length) return;

			try
			{
				method.Invoke(target, args.Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static MethodInfo Find(Type type, string message)
		{
			if (cache.TryGetValue((type, message), out MethodInfo found)) return found;

			for (Type current = type; current != null && found == null; current = current.BaseType)
			{
				found = current.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}

			cache[(type, message)] = found;
			return found;
		}
	}
}
