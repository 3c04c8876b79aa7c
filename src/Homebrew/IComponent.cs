/*
 * A marker interface with no members for any class to implement.
 */
namespace Homebrew
{
	public interface IComponent
	{
	}
}
