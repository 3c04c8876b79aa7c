/*
 * Ties a Flurry analytics session to the app's life: it starts on awake and on unpause, and ends
 * on pause, on quit and on dispose. Analytics signals are logged with a single key-value
 * parameter.
 */
using Homebrew;
using UnityEngine;
using System.Collections.Generic;

namespace Cellar
{
    public class ProcessingFlurry : ProcessingBase, IAwake,
        IReceive<SignalAnalyticsEvent>
    {
        public string key = "YOUR_FLURRY_API_KEY";

        public void OnAwake()
        {
            
            FlurryAgent.Instance.onStartSession(key);
        }

        public void OnApplicationPause(bool pause)
        {
            if (pause == true)
            {
                // Pausing ends the session, and resuming starts a new one with the same key.
                FlurryAgent.Instance.onEndSession();
            }
            else
            {
                FlurryAgent.Instance.onStartSession(key);
            }
        }

        public void LogFlurryEvent(string flurryEvent)
        {
            FlurryAgent.Instance.logEvent(flurryEvent);
        }

        public void OnApplicationQuit()
        {
            FlurryAgent.Instance.onEndSession();
        }
        protected override void OnDispose()
        {
            base.OnDispose();
            // Ends the session here as well as on quit, so onEndSession can run twice at shutdown.
            FlurryAgent.Instance.onEndSession();
        }

        public void HandleSignal(SignalAnalyticsEvent arg)
        {
            Dictionary<string, string> eventParams = new Dictionary<string, string>();
            
            // Each event carries exactly one parameter; Dictionary.Add throws on a null key.
            eventParams.Add(arg.paramKey, arg.paramValue);
            
            FlurryAgent.Instance.logEvent(arg.eventId, eventParams);
        }
    }
}
