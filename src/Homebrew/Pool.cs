namespace Homebrew
{
	/// <summary>
	/// Index of a stash in ProcessingGoPool.pools.
	/// </summary>
	public enum Pool
	{
		Entities,
		Audio
	}
}
