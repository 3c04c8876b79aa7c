namespace Homebrew
{
	/// <summary>
	/// A handler that ProcessingSignals.Add registers with the Default instance as well as with
	/// the local one.
	/// </summary>
	public interface IReceiveGlobal<T> : IReceive<T>
	{
	}
}
