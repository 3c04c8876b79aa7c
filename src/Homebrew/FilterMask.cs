using System;
using System.Linq;

namespace Homebrew
{
	public class FilterMask
	{
		public Type[] groupFilter = new Type[0];
		public Type[] groupFilterExclude = new Type[0];

		public bool Fits(Actor actor)
		{
			return groupFilter.All(actor.Has) && !groupFilterExclude.Any(actor.Has);
		}

		public bool SameAs(FilterMask other)
		{
			return groupFilter.SequenceEqual(other.groupFilter) && groupFilterExclude.SequenceEqual(other.groupFilterExclude);
		}
	}
}
