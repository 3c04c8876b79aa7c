// Stand-in for the Unity engine: raycasts against the colliders' boxes, and the physics step that
// moves rigidbodies and sends OnTriggerEnter.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// The nearest active non-trigger collider along the ray; one that holds the origin is not
		/// hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			float nearest = maxDistance;
			bool found = false;

			foreach (Collider collider in ActiveColliders())
			{
				if (collider.isTrigger || collider.Contains(origin)) continue;

				float distance = collider.Raycast(origin, direction);

				if (distance >= 0f && distance <= nearest)
				{
					nearest = distance;
					hitInfo.transform = collider.transform;
					found = true;
				}
			}

			return found;
		}

		/// <summary>
		/// Moves the rigidbodies, then sends OnTriggerEnter to both objects of each new overlap
		/// where one collider is a trigger and one side has a rigidbody.
		/// </summary>
		internal static void Step(float deltaTime)
		{
			foreach (var go in GameObject.all.ToArray())
			{
				var body = go.GetComponent<Rigidbody>();

				if (body != null && go.activeInHierarchy)
				{
					go.transform.position = go.transform.position + body.velocity * deltaTime;
				}
			}

			List<Collider> colliders = ActiveColliders();
			var now = new HashSet<(Collider, Collider)>();

			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i];
					Collider b = colliders[j];

					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b)
						&& (a.GetComponentInParent<Rigidbody>() != null || b.GetComponentInParent<Rigidbody>() != null))
					{
						now.Add((a, b));
					}
				}
			}

			foreach (var (a, b) in now)
			{
				if (touching.Contains((a, b))) continue;

				Send(a, b);
				Send(b, a);
			}

			touching = now;
		}

		static void Send(Collider to, Collider other)
		{
			if (!to.gameObject.activeInHierarchy) return;

			to.gameObject.components.FindAll(c => c is Behaviour)
				.ForEach(c => Messages.Send((Behaviour)c, "OnTriggerEnter", other));
		}

		static List<Collider> ActiveColliders()
		{
			var colliders = new List<Collider>();

			foreach (var go in GameObject.all)
			{
				if (!go.activeInHierarchy) continue;

				foreach (var component in go.components)
				{
					if (component is Collider collider) colliders.Add(collider);
				}
			}

			return colliders;
		}
	}
}
