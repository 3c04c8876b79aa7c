namespace Homebrew
{
	/// <summary>
	/// Told when the pool hands the object out (true) and takes it back (false).
	/// </summary>
	public interface IPoolable
	{
		void Spawn(bool arg);
	}
}
