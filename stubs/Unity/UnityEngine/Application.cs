// Stand-in for the Unity engine: the application's data folder and the browser.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// The folder named by the environment variable UNITY_PERSISTENT_DATA_PATH, else Cellar in
		/// the user's data folder.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Cellar");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>
		/// There is no browser here: the address is printed.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.Out.WriteLine("[open url] " + url);
		}
	}
}
