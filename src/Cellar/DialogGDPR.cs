/*
 * Button handlers for a consent dialog: each closes the dialog, sends the result as a signal with
 * accept set, and sends an analytics event recording yes or no.
 */
using Homebrew;
using UnityEngine;

namespace Cellar
{
	public class DialogGDPR : BaseView
	{
		public void OnClickAgree()
		{
			// Both handlers send the same three signals in the same order; only the accept flag
			// and the analytics value differ.
			ProcessingSignals.Default.Send(new SignalUICloseDialog());
			ProcessingSignals.Default.Send(new SignalUIResultGDPR() { accept = true });
			ProcessingSignals.Default.Send(new SignalAnalyticsEvent() { eventId = "event_gdpr",
				paramKey = "button_clcik", paramValue = "yes" });
		}

		public void OnClickNo()
		{
			ProcessingSignals.Default.Send(new SignalUICloseDialog());
			ProcessingSignals.Default.Send(new SignalUIResultGDPR() { accept = false });
			ProcessingSignals.Default.Send(new SignalAnalyticsEvent() { eventId = "event_gdpr",
				paramKey = "button_clcik", paramValue = "no" });
		}
	}
}
