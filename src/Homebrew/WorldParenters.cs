/*
 * Keys for ProcessingScene.Get, which gives a parent Transform, such as Level.
 */
namespace Homebrew
{
	public enum WorldParenters
	{
		Level,
		UI,
		None
	}
}
