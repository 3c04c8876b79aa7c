/*
 * Receives signals of type T through HandleSignal; IRecieve marks receivers.
 */
namespace Homebrew
{
	public interface IReceive<T> : IRecieve
	{
		void HandleSignal(T arg);
	}
}
