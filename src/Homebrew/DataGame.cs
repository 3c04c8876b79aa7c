using UnityEngine;

namespace Homebrew
{
	/// <summary>
	/// Game-wide data held as an asset; the Toolbox disposes it on quit.
	/// </summary>
	public abstract class DataGame : ScriptableObject
	{
		public virtual void Dispose()
		{
		}
	}
}
