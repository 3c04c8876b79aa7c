using System;

namespace Homebrew
{
	/// <summary>
	/// On a Group field: leaves out the actors that hold any data class listed.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class GroupExcludeAttribute : Attribute
	{
		public readonly Type[] filter;

		public GroupExcludeAttribute(params Type[] filter)
		{
			this.filter = filter;
		}
	}
}
