/*
 * Six stair kinds; the scene pairs both STAIR kinds with GrowType.STAIR.
 */
namespace Cellar
{
	public enum StairType
	{
		STAIR,
		STAIR_HOLE,
		FLAT,
		FLAT_HOLE,
		FLAT_SHOOT,
		FLAT_LASER
	}
}
