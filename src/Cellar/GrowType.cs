/*
 * Two values, FLAT and STAIR, held as a stair's grow type.
 */
namespace Cellar
{
	public enum GrowType
	{
		FLAT,
		STAIR
	}
}
