namespace Homebrew
{
	/// <summary>
	/// Ticked every fixed step.
	/// </summary>
	public interface ITickFixed
	{
		void TickFixed();
	}
}
