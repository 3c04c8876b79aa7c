namespace Homebrew
{
	/// <summary>
	/// Toolbox.Add runs OnAwake as soon as the object is made.
	/// </summary>
	public interface IAwake
	{
		void OnAwake();
	}
}
