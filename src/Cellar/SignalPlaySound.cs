/*
 * A signal with no fields: receivers learn only that it came.
 */
namespace Cellar
{
	public struct SignalPlaySound
	{
	}
}
