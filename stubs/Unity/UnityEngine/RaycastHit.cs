// Stand-in for the Unity engine: what a raycast hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}
}
