/*
 * A signal with an event id and one key and value.
 */
namespace Cellar
{
	public struct SignalAnalyticsEvent
	{
		public string eventId;
		public string paramKey;
		public string paramValue;
	}
}
