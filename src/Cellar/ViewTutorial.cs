/*
 * On the first start signal ever, fades the tutorial image in and out, and records a PlayerPrefs
 * key so it never plays again.
 */
using DG.Tweening;
using Homebrew;
using UnityEngine;
using UnityEngine.UI;

namespace Cellar
{
	public class ViewTutorial : BaseView, IReceive<SignalStartGame>
	{
		const string KEY_IS_SHOWN_TUTORIAL = "KEY_IS_SHOWN_TUTORIAL";

		Image tutorial;

		protected override void OnAwake()
		{
			base.OnAwake();
			tutorial = GetComponent<Image>();
		}

		public void HandleSignal(SignalStartGame arg)
		{
			if(!PlayerPrefs.HasKey(KEY_IS_SHOWN_TUTORIAL))
			{
				ShowTutorial();
				PlayerPrefs.SetInt(KEY_IS_SHOWN_TUTORIAL, 1);
			}
		}

		void ShowTutorial()
		{
			// Waits 1 s, fades in over 1 s, waits 3 s, then fades out over 1 s: about 6 s in all.
			DOTween.Sequence()
				.Append(tutorial.DOFade(1f, 1f).SetDelay(1f))
				.Append(tutorial.DOFade(0f, 1f).SetDelay(3f));
		}
	}
}
