using System.Collections.Generic;

namespace Homebrew
{
	/// <summary>
	/// The active actors that fit a filter, kept current as actors are enabled and disabled.
	/// </summary>
	public class Group
	{
		public readonly FilterMask filter;
		public readonly List<Actor> actors = new List<Actor>();

		public Group(FilterMask filter)
		{
			this.filter = filter;
		}

		internal void TryAdd(Actor actor)
		{
			if (filter.Fits(actor)) actors.Add(actor);
		}
	}
}
