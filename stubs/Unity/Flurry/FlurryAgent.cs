// Stand-in for the Flurry analytics plug-in. The analytics service is not rebuilt: each call
// prints one line with its arguments.
using System;
using System.Collections.Generic;
using System.Linq;

public class FlurryAgent
{
	public static FlurryAgent Instance { get; } = new FlurryAgent();

	FlurryAgent()
	{ }

	public void onStartSession(string apiKey)
	{
		Print("onStartSession(" + apiKey + ")");
	}

	public void onEndSession()
	{
		Print("onEndSession()");
	}

	public void logEvent(string eventName)
	{
		Print("logEvent(" + eventName + ")");
	}

	public void logEvent(string eventName, Dictionary<string, string> parameters)
	{
		Print("logEvent(" + eventName + ", {" + string.Join(", ", parameters.Select(p => p.Key + ": " + p.Value)) + "})");
	}

	static void Print(string call)
	{
		Console.Out.WriteLine("[analytics] Flurry." + call);
	}
}
