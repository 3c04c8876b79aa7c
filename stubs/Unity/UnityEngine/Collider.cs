// Stand-in for the Unity engine: the base of colliders, as axis-aligned world boxes.
namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool isTrigger;

		internal abstract Vector3 Min { get; }
		internal abstract Vector3 Max { get; }

		internal bool Contains(Vector3 point)
		{
			return point.x > Min.x && point.x < Max.x && point.y > Min.y && point.y < Max.y
				&& point.z > Min.z && point.z < Max.z;
		}

		internal bool Overlaps(Collider other)
		{
			return Min.x < other.Max.x && other.Min.x < Max.x && Min.y < other.Max.y && other.Min.y < Max.y
				&& Min.z < other.Max.z && other.Min.z < Max.z;
		}

		/// <summary>
		/// The distance along the ray to the box, by the slab method, or -1 when it misses.
		/// </summary>
		internal float Raycast(Vector3 origin, Vector3 direction)
		{
			float near = float.NegativeInfinity;
			float far = float.PositiveInfinity;
			float[] o = { origin.x, origin.y, origin.z };
			float[] d = { direction.x, direction.y, direction.z };
			float[] min = { Min.x, Min.y, Min.z };
			float[] max = { Max.x, Max.y, Max.z };

			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0f)
				{
					if (o[i] < min[i] || o[i] > max[i]) return -1f;
					continue;
				}

				float t1 = (min[i] - o[i]) / d[i];
				float t2 = (max[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}

			return near <= far && near >= 0f ? near : -1f;
		}
	}
}
