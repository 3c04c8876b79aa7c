namespace Homebrew
{
	/// <summary>
	/// Ticked every frame.
	/// </summary>
	public interface ITick
	{
		void Tick();
	}
}
