/*
 * Plays its clip on its own AudioSource each time it gets a play-sound signal. Init must run after
 * Awake, because it copies the clip into the source that Awake fetches.
 */
using UnityEngine;

using Homebrew;

namespace Cellar
{
	public class EntitySound : Actor, IReceive<SignalPlaySound>
	{
		public AudioClip clip;

		private AudioSource audioSource;

		public EntitySound()
		{ }

		protected override void OnAwake()
		{
			base.OnAwake();

			audioSource = GetComponent<AudioSource>();
		}

		protected override void SetupBehaviors()
		{ }

		protected override void SetupData()
		{ }

		public void Init()
		{
			audioSource.clip = clip;
		}

		public void HandleSignal(SignalPlaySound arg)
		{
			audioSource.Play();
		}
	}
}
