/*
 * A signal carrying one bool answer, accept, to its receivers.
 */
namespace Cellar
{
	public struct SignalUIResultGDPR
	{
		public bool accept;
	}
}
