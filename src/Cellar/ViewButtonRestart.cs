/*
 * A start/restart button. It hides by an offset at awake and slides in labeled START on
 * SignalPrestart. After game over it slides in labeled RESTART after a 4.5 s delay. A tap sends
 * start or restart depending on btnState, slides the button out and plays a click sound. The tap
 * handler is bound on enable and unbound on disable, next to the bus registration from BaseView.
 */
using Homebrew;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using TouchScript.Gestures;
using TMPro;

namespace Cellar
{
	public class ViewButtonRestart : BaseView, IReceive<SignalPrestart>, IReceive<SignalGameOver> {

		const int STATE_START = 0;
		const int STATE_RESTART = 1;

		public Vector3 hideDifPos = new Vector3(0, 0, 20);
		public Vector3 startPos;
		/// <summary>
		/// Set to RESTART on game over and never set back here, so every later tap sends a restart.
		/// </summary>
		public int btnState = STATE_START;

		List<TextMeshPro> texts = new List<TextMeshPro>();
		TapGesture gesture;
		AudioSource audioSource;
        
		protected override void OnAwake()
		{
			// Collects every TextMeshPro under this object so that SetText updates all label
			// layers.
			GetComponentsInChildren(texts);

			startPos = transform.localPosition;
			transform.localPosition = startPos + hideDifPos;

			var factory = Toolbox.Get<FactorySounds>();
			audioSource = GetComponent<AudioSource>();
            audioSource.clip = factory.uiClick;
		}

		protected override void HandleEnable()
		{
			base.HandleEnable();
			// The gesture is fetched on each enable, and disable unsubscribes from that same
			// component.
			gesture = GetComponent<TapGesture>();
			gesture.Tapped += this.tappedHandler;
		}

		protected override void HandleDisable()
		{
			base.HandleDisable();
			gesture.Tapped -= this.tappedHandler;
		}


		public void SetText(string text)
		{
			foreach(var label in texts)
			{
				label.SetText(text);
			}
		}

		void tappedHandler(object sender, System.EventArgs e)
		{
			if(btnState == STATE_START)
			{
				ProcessingSignals.Default.Send(new SignalStartGame());
			}
			else
			{
				ProcessingSignals.Default.Send(new SignalRestartGame());
			}

			// Slides back to startPos plus hideDifPos, 20 units along z with the default offset.
			transform.DOLocalMove(startPos + hideDifPos, 0.5f);
			audioSource.Play();
		}

		public void HandleSignal(SignalPrestart arg)
		{
			SetText("START");
			transform.DOLocalMove(startPos, 1f);
		}

		public void HandleSignal(SignalGameOver arg)
		{
			SetText("RESTART");
			btnState = STATE_RESTART;
			transform.DOLocalMove(startPos, 1f).SetDelay(4.5f).OnComplete(() =>
			{
				
			});
		}
	}
}
