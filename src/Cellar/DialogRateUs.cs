/*
 * A rating dialog that closes on any button and opens the store page for high ratings. It stores a
 * PlayerPrefs flag that the static IsNeverShow check reads to suppress the dialog later.
 */
using Homebrew;
using UnityEngine;

namespace Cellar
{
	public class DialogRateUs : BaseView
	{
		const string KEY_IS_NEVER_SHOW = "KEY_IS_NEVER_SHOW";

		public void OnClickSmile(int index)
		{
			ProcessingSignals.Default.Send(new SignalUICloseDialog());
			// Indices of 3 and above open the store page; lower ones only close and log. Either
			// way the dialog is marked never to show again.
			if(index >= 3)
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.belralix.cellar");
			}
			SetNeverShow();
			ProcessingSignals.Default.Send(new SignalAnalyticsEvent()
			{
				eventId = "event_rate_us",
				paramKey = "rate",
				paramValue = index.ToString()
			});
		}

		public void OnClickNever()
		{
			ProcessingSignals.Default.Send(new SignalUICloseDialog());
			SetNeverShow();

			ProcessingSignals.Default.Send(new SignalAnalyticsEvent()
			{
				eventId = "event_rate_us",
				paramKey = "rate",
				paramValue = "never"
			});
		}

		/// <summary>
		/// Only a flag on the session data is set here, so the dialog is held back for this session
		/// without writing the persistent key.
		/// </summary>
		public void OnClickNotNow()
		{
			Toolbox.Get<DataGameSession>().isRateUsAlreadyShown = true;
			ProcessingSignals.Default.Send(new SignalUICloseDialog());
		}

		/// <summary>
		/// False when the key was never written; since SetNeverShow writes 1, the key's presence
		/// decides in practice.
		/// </summary>
		public static bool IsNeverShow()
		{
			return PlayerPrefs.HasKey(KEY_IS_NEVER_SHOW) &&
				PlayerPrefs.GetInt(KEY_IS_NEVER_SHOW) == 1;
		}

		public static void SetNeverShow()
		{
			// 1 means true
			PlayerPrefs.SetInt(KEY_IS_NEVER_SHOW, 1);
		}
	}
}
