// Stand-in for the Unity engine: a sound asset. There is no sound data here, only its name.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
