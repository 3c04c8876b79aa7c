// Stand-in for the Unity engine: position and parenting, translation only (no rotation or scale).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		Transform parentTransform;

		public Vector3 localPosition { get; set; }

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>
		/// Setting it keeps the world position, and wakes or puts to sleep what the move activates
		/// or deactivates.
		/// </summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				bool wasActive = gameObject.activeInHierarchy;

				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);

				position = world;
				gameObject.Refresh(wasActive);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			return position + point;
		}
	}
}
