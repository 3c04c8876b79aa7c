using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace Homebrew
{
	/// <summary>
	/// The developer console's commands: each public [Bind] method is one.
	/// </summary>
	public abstract class CommandsConsole : ScriptableObject
	{
		/// <summary>
		/// Runs a typed line such as "TestCommand hello": the command of the first word gets the
		/// words after it.
		/// </summary>
		public void Execute(string line)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return;

			MethodInfo method = GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance);

			if (method == null || !method.IsDefined(typeof(BindAttribute), false))
			{
				Debug.LogError("Unknown command " + words[0]);
				return;
			}

			ParameterInfo[] parameters = method.GetParameters();

			if (parameters.Length != words.Length - 1)
			{
				Debug.LogError("Command " + words[0] + " takes " + parameters.Length + " argument(s)");
				return;
			}

			var args = new object[parameters.Length];

			for (int i = 0; i < args.Length; i++)
			{
				args[i] = Convert.ChangeType(words[i + 1], parameters[i].ParameterType, CultureInfo.InvariantCulture);
			}

			method.Invoke(this, args);
		}
	}
}
