/*
 * A game over label that waits at a hidden position with its texts disabled. On game over it
 * enables them and slides to its start position over 2 s; on restart it snaps back hidden.
 */
using Homebrew;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using DG.Tweening;

namespace Cellar
{
	public class ViewGameOver : BaseView, IReceive<SignalGameOver>, IReceive<SignalHighScore>,
		IReceive<SignalRestartGame>
	{
		public Vector3 startPosition;
		public Vector3 hidePosition;
		public Vector3 hidePosition2;

		List<TextMeshPro> texts = new List<TextMeshPro>();

		protected override void OnAwake()
		{
			// Overwrites the start position with the scene position, so only hidePosition comes
			// from the inspector.
			startPosition = transform.localPosition;
			transform.localPosition = hidePosition;

			GetComponentsInChildren(texts);
			SetEnabled(false);
		}

		public void HandleSignal(SignalGameOver arg)
		{
			SetEnabled(true);
			transform.DOLocalMove(startPosition, 2f);

		}

		public void HandleSignal(SignalHighScore arg)
		{
		}

		public void HandleSignal(SignalRestartGame arg)
		{
			SetEnabled(false);
			transform.localPosition = hidePosition;
		}

		void SetEnabled(bool enable)
		{
			foreach(var label in texts)
			{
				label.enabled = enable;
			}
		}

		void SetText(string str)
		{
			foreach(var label in texts)
			{
				label.SetText(str);
			}
		}
	}
}
