// Stand-in for the Unity engine: a particle effect. There is no renderer: Play prints the object's
// name.
using System;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.Out.WriteLine("[particles] " + name);
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
