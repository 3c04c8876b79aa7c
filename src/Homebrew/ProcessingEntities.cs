using System.Collections.Generic;

namespace Homebrew
{
	/// <summary>
	/// The active actors and the groups made from them.
	/// </summary>
	public class ProcessingEntities
	{
		public static ProcessingEntities Default;

		public readonly List<Actor> actors = new List<Actor>();

		readonly List<Group> groups = new List<Group>();

		/// <summary>
		/// The same filter gives the same Group.
		/// </summary>
		public Group AddGetgroup(FilterMask filter)
		{
			Group group = groups.Find(g => g.filter.SameAs(filter));

			if (group == null)
			{
				group = new Group(filter);
				groups.Add(group);
				actors.ForEach(group.TryAdd);
			}

			return group;
		}

		public void Add(Actor actor)
		{
			actors.Add(actor);
			groups.ForEach(group => group.TryAdd(actor));
		}

		public void Remove(Actor actor)
		{
			actors.Remove(actor);
			groups.ForEach(group => group.actors.Remove(actor));
		}
	}
}
