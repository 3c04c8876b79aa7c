using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Cellar;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cellar.Tests
{
	/// <summary>
	/// The game as the player program runs it, with its output captured. A fresh game starts from
	/// empty saved data; the consent lookup goes through a proxy on this machine, by default a
	/// closed port, as with no network.
	/// </summary>
	public sealed class Game : IDisposable
	{
		public static readonly string DataPath = Path.Combine(Path.GetTempPath(), "cellar-tests-" + Guid.NewGuid());

		static Game()
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataPath);
			AppDomain.CurrentDomain.ProcessExit += (sender, args) =>
			{
				if (Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
			};
		}

		readonly StringWriter output = new StringWriter();
		readonly StringWriter errors = new StringWriter();
		readonly TextWriter oldOut = Console.Out;
		readonly TextWriter oldError = Console.Error;

		public readonly Player.Player Player;

		public Game(bool fresh = true, int proxyPort = 1)
		{
			if (fresh)
			{
				if (Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
				PlayerPrefs.DeleteAll();
			}

			HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + proxyPort);
			Console.SetOut(output);
			Console.SetError(errors);
			Player = new Player.Player();
		}

		public CellarScene Scene => Player.scene;
		public string Output => output.ToString();
		public string Errors => errors.ToString();
		public HeroState State => Scene.hero.heroState.state;
		public Vector3 Hero => Scene.hero.transform.position;
		public Vector3 Camera => GameObject.Find("camera_main").transform.position;
		public Vector3 WorldUI => GameObject.Find("[UI_WORLD]").transform.position;
		public int Stairs => UnityEngine.Object.FindObjectsOfType<ActorStair>().Length;

		public int Count(string text)
		{
			return Output.Split('\n').Count(line => line.Contains(text));
		}

		public void Run(params string[] lines)
		{
			foreach (string line in lines) Player.Execute(line);
		}

		/// <summary>
		/// Waits for the staircase, then presses START.
		/// </summary>
		public void Start()
		{
			Run("wait 7", "button");
		}

		/// <summary>
		/// Every pattern becomes this one.
		/// </summary>
		public void Patterns(params StairType[] blocks)
		{
			var pattern = new ViewBlockPattern { blocks = blocks.ToList() };
			Scene.stairs.neutralPatterns = Scene.stairs.easyPatterns = Scene.stairs.hardPatterns = new System.Collections.Generic.List<ViewBlockPattern> { pattern };
		}

		public void Dispose()
		{
			Player.Quit();
			Console.SetOut(oldOut);
			Console.SetError(oldError);
		}
	}
}
