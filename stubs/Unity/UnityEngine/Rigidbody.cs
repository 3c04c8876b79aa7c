// Stand-in for the Unity engine: a body moved by its velocity each physics step, without gravity.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;

		/// <summary>
		/// A force over one physics step, as ForceMode.Force.
		/// </summary>
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * (Time.fixedDeltaTime / mass);
		}
	}
}
