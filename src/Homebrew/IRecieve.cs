namespace Homebrew
{
	/// <summary>
	/// Marks an object that receives signals; ProcessingSignals keeps receivers under this type.
	/// </summary>
	public interface IRecieve
	{
	}
}
