namespace Homebrew
{
	/// <summary>
	/// A piece of an actor's logic; Actor.Add fills its [Bind] fields, then calls Setup.
	/// </summary>
	public abstract class ActorBehavior
	{
		public Actor actor;

		protected virtual void Setup()
		{
		}

		protected virtual void OnDispose()
		{
		}

		internal void Setup(Actor owner)
		{
			actor = owner;
			Setup();
		}

		internal void Dispose()
		{
			OnDispose();
		}
	}
}
