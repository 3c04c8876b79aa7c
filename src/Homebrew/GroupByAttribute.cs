using System;

namespace Homebrew
{
	/// <summary>
	/// On a Group field: the actors that hold every data class listed.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class GroupByAttribute : Attribute
	{
		public readonly Type[] filter;

		public GroupByAttribute(params Type[] filter)
		{
			this.filter = filter;
		}
	}
}
