using System;

namespace Homebrew
{
	/// <summary>
	/// Groups fields in the inspector; nothing at run time.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class FoldoutGroupAttribute : Attribute
	{
		public readonly string name;

		public FoldoutGroupAttribute(string name)
		{
			this.name = name;
		}
	}
}
