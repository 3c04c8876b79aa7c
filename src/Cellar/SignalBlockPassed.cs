/*
 * A signal carrying the int id of one block to receivers.
 */
namespace Cellar
{
	public struct SignalBlockPassed
	{
		public int blockId;
	}
}
