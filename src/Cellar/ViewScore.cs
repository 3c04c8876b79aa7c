/*
 * A score label that clears on restart or on a score of zero or less, and otherwise shows the new
 * score with a short sideways nudge. The nudge is one paused sequence built at awake, replayed by
 * Restart and killed before destruction.
 */
using Homebrew;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using DG.Tweening;

namespace Cellar
{
	public class ViewScore : BaseView, IReceive<SignalUpdateScore>, IReceive<SignalRestartGame>
	{
		Tween addTween;

		List<TextMeshPro> texts = new List<TextMeshPro>();
		
		protected override void OnAwake()
		{
			GetComponentsInChildren(texts);
			SetText(string.Empty);

			var initPos = transform.localPosition;
			var animDif = new Vector3(0.2f, 0f, 0f);
			// SetAutoKill(false) keeps the sequence after it finishes so Restart can replay it:
			// 0.2 to the right over 0.1 s, then back over 0.1 s.
			addTween = DOTween.Sequence().Append(transform.DOLocalMove(initPos+animDif, 0.1f))
				.Append(transform.DOLocalMove(initPos, 0.1f))
				.SetAutoKill(false)
				.Pause();
		}

		protected override void HandleEnable()
		{
			// Does the same bus registration as BaseView without calling base.
			ProcessingSignals.Default.Add(this);
		}

		protected override void HandleDisable()
		{
			ProcessingSignals.Default.Remove(this);
		}

		protected override void OnBeforeDestroy()
		{
			base.OnBeforeDestroy();
			addTween.Kill();
		}

		public void HandleSignal(SignalUpdateScore arg)
		{
			if(arg.score <= 0)
			{
				SetText(string.Empty);
			}
			else
			{
				addTween.Restart();
				SetText(arg.score.ToString());
			}
		}

		public void HandleSignal(SignalRestartGame arg)
		{
			SetText(string.Empty);
		}

		void SetText(string text)
		{
			foreach(var text3D in texts)
			{
				text3D.SetText(text);
			}
		}
	}
}
