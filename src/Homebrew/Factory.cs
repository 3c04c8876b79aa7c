using UnityEngine;

namespace Homebrew
{
	/// <summary>
	/// An asset that makes the game's objects from its prefabs.
	/// </summary>
	public abstract class Factory : ScriptableObject
	{
	}
}
