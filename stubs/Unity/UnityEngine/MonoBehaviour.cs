// Stand-in for the Unity engine: the base of the game's scripts.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine up to its first yield now; the player loop resumes it each frame after
		/// Update, waiting while it yields an AsyncOperation that is not done.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				PlayerLoop.coroutines.Add((this, routine));
			}
		}
	}
}
