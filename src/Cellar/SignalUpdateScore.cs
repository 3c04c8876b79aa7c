/*
 * A signal carrying a score as an int to receivers.
 */
namespace Cellar
{
	public struct SignalUpdateScore
	{
		public int score;
	}
}
