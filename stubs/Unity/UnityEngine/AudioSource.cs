// Stand-in for the Unity engine: plays a clip. There is no sound device: Play prints the clip's name.
using System;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Console.Out.WriteLine("[sound] " + (clip != null ? clip.name : "(no clip)"));
		}
	}
}
