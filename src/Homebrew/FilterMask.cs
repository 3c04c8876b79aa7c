/*
 * Tests an actor against two type lists: Fits needs every groupFilter type among the actor's data
 * classes and none of the groupFilterExclude types, so two empty lists fit every actor.
 */
using System;

namespace Homebrew
{
	public class FilterMask
	{
		public Type[] groupFilter = new Type[0];
		public Type[] groupFilterExclude = new Type[0];

		public bool Fits(Actor actor)
		{
			int groupFilterCount = groupFilter.Length;

			for (int i = 0; i < groupFilterCount; i++)
			{
				if (!actor.Has(groupFilter[i])) return false;
			}

			int groupFilterExcludeCount = groupFilterExclude.Length;

			for (int i = 0; i < groupFilterExcludeCount; i++)
			{
				if (actor.Has(groupFilterExclude[i])) return false;
			}

			return true;
		}

		/// <summary>
		/// Order counts: masks listing A, B and B, A differ, so AddGetgroup makes two groups.
		/// </summary>
		public bool SameAs(FilterMask other)
		{
			return Same(groupFilter, other.groupFilter) && Same(groupFilterExclude, other.groupFilterExclude);
		}

		private static bool Same(Type[] types, Type[] otherTypes)
		{
			if (types.Length != otherTypes.Length) return false;

			int typesCount = types.Length;

			for (int i = 0; i < typesCount; i++)
			{
				if (types[i] != otherTypes[i]) return false;
			}

			return true;
		}
	}
}
