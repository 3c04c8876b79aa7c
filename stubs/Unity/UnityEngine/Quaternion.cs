// Stand-in for the Unity engine: a rotation. Nothing rotates here, so it holds nothing.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Quaternion
	{
	}
}
