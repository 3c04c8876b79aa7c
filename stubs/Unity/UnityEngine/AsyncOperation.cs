// Stand-in for the Unity engine: an operation that a coroutine waits on until it is done.
namespace UnityEngine
{
	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}
}
