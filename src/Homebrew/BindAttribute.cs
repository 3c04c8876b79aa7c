using System;

namespace Homebrew
{
	/// <summary>
	/// On a behaviour's field: filled with the actor's data of the field's class. On a console
	/// command method: makes it a command.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Method)]
	public class BindAttribute : Attribute
	{
	}
}
