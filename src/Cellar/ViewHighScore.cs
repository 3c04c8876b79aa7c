/*
 * Shows the stored best score when the high score signal arrives, sliding over 2 s from a hidden
 * position to where the view was placed, and snaps back on restart.
 */
using DG.Tweening;
using Homebrew;
using TMPro;
using UnityEngine;

namespace Cellar
{
	public class ViewHighScore : BaseView, IReceive<SignalHighScore>, IReceive<SignalRestartGame>
	{
		public Vector3 startPos;
		public Vector3 hidePos;

		public TextMeshProUGUI score1;
		public TextMeshProUGUI score2;

		public float step = 2.3f;

		protected override void OnAwake()
		{
			base.OnAwake();

			startPos = transform.localPosition;
			transform.localPosition = hidePos;
		}

		public void HandleSignal(SignalHighScore arg)
		{
			var saver = Toolbox.Get<ProcessingDataSaver>();
			var score = saver.Load<DataScore>();
			// A best score of 0 keeps the panel hidden; game over saves a score before this signal
			// is sent, so Load finds one.
			if(score.score > 0)
			{
				SetText(score.score.ToString());
				transform.DOLocalMove(startPos, 2f);
			}
		}

		public void HandleSignal(SignalRestartGame arg)
		{
			transform.localPosition = hidePos;
		}


		void SetText(string text)
		{
			score1.SetText(text);
			score2.SetText(text);
		}
	}
}
