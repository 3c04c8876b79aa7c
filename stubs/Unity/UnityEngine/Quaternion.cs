// Stand-in for the Unity engine: a rotation. Nothing rotates here, so only the identity exists.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Quaternion
	{
		public static Quaternion identity => default(Quaternion);
	}
}
