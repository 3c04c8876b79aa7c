// Stand-in for the Appodeal ads plug-in (AppodealAds.Unity.Api). The ad service is not rebuilt:
// each call prints one line with its arguments, so a run shows which ads would show and when.
using System;
using System.Collections.Generic;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 1;
		public const int BANNER_BOTTOM = 2;

		public static void initialize(string appKey, int adTypes, bool hasConsent)
		{
			Print("initialize(" + appKey + ", " + Names(adTypes) + ", consent: " + hasConsent + ")");
		}

		public static void show(int adTypes)
		{
			Print("show(" + Names(adTypes) + ")");
		}

		public static void onResume()
		{
			Print("onResume()");
		}

		public static void disableLocationPermissionCheck()
		{
			Print("disableLocationPermissionCheck()");
		}

		public static void disableWriteExternalStoragePermissionCheck()
		{
			Print("disableWriteExternalStoragePermissionCheck()");
		}

		static string Names(int adTypes)
		{
			var names = new List<string>();
			if ((adTypes & INTERSTITIAL) != 0) names.Add("INTERSTITIAL");
			if ((adTypes & BANNER_BOTTOM) != 0) names.Add("BANNER_BOTTOM");
			return string.Join(" | ", names);
		}

		static void Print(string call)
		{
			Console.Out.WriteLine("[ads] Appodeal." + call);
		}
	}
}
