/*
 * Keeps the list of enabled actors and every Group made from a filter; an actor's enable and
 * disable handlers call Add and Remove, and each change is passed to all groups so their lists
 * stay in step. A group made after actors are enabled is filled from those already listed.
 */
using System.Collections.Generic;

namespace Homebrew
{
	/// <summary>
	/// The active actors and the groups made from them.
	/// </summary>
	public class ProcessingEntities
	{
		/// <summary>
		/// Set by Starter.OnAwake.
		/// </summary>
		public static ProcessingEntities Default;

		public readonly List<Actor> actors = new List<Actor>();

		private readonly List<Group> groups = new List<Group>();

		public ProcessingEntities()
		{ }

		/// <summary>
		/// The same filter gives the same Group.
		/// </summary>
		public Group AddGetgroup(FilterMask filter)
		{
			int groupsCount = groups.Count;

			for (int i = 0; i < groupsCount; i++)
			{
				if (groups[i].filter.SameAs(filter)) return groups[i];
			}

			Group group = new Group(filter);
			groups.Add(group);
			int actorsCount = actors.Count;

			for (int i = 0; i < actorsCount; i++)
			{
				group.TryAdd(actors[i]);
			}

			return group;
		}

		public void Add(Actor actor)
		{
			actors.Add(actor);
			int groupsCount = groups.Count;

			for (int i = 0; i < groupsCount; i++)
			{
				groups[i].TryAdd(actor);
			}
		}

		public void Remove(Actor actor)
		{
			// Removing an actor that is not listed changes nothing.
			actors.Remove(actor);
			int groupsCount = groups.Count;

			for (int i = 0; i < groupsCount; i++)
			{
				groups[i].actors.Remove(actor);
			}
		}
	}
}
