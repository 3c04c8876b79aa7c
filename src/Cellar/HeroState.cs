/*
 * The hero's four states; the scene builds the hero in DEATH.
 */
namespace Cellar
{
	public enum HeroState
	{
		MOVE,
		JUMP_1,
		JUMP_2,
		DEATH
	}
}
