/*
 * A signal carrying a single int attack value to its receivers.
 */
namespace Cellar
{
	public struct SignalAttack
	{
		public int attack;
	}
}
