// Stand-in for the Unity engine: a box collider, centred on its object's position plus center.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal override Vector3 Min => transform.position + center - size * 0.5f;
		internal override Vector3 Max => transform.position + center + size * 0.5f;
	}
}
