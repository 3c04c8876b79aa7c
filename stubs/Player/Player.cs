// Stand-in for the Unity player: runs the scene's frames and delivers what a player does, from
// typed commands.
using System;
using System.Globalization;
using System.Linq;
using Cellar;
using Homebrew;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Player
{
	public class Player
	{
		public const string Commands = "wait S | tap | button | gdpr yes|no | rate 0-4|never|later | pause | resume | console LINE | look | quit";

		public readonly CellarScene scene = new CellarScene();

		bool buttonTapped;

		public Player()
		{
			scene.root.SetActive(true);
		}

		/// <summary>
		/// Runs one typed command; false for quit.
		/// </summary>
		public bool Execute(string line)
		{
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string argument = words.Length > 1 ? words[1] : "";

			switch (words.Length > 0 ? words[0] : "")
			{
				case "":
					break;
				case "quit":
					return false;
				case "wait":
					if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Wait(seconds);
					else Console.Out.WriteLine("wait and the seconds, as wait 6 or wait 0.5");
					break;
				case "tap":
					var eventData = new PointerEventData();
					// Unlike Unity's EventSystem, which sends a press to the object under the
					// pointer, every enabled pointer handler here gets the same down and up.
					Handlers<IPointerDownHandler>().ForEach(handler => handler.OnPointerDown(eventData));
					Handlers<IPointerUpHandler>().ForEach(handler => handler.OnPointerUp(eventData));
					break;
				case "button":
					if (!ButtonShown()) break;
					buttonTapped = true;
					scene.button.Tap();
					break;
				case "gdpr":
					if (!Shown(scene.dialogGDPR)) break;
					if (argument == "yes") scene.dialogGDPR.OnClickAgree();
					else if (argument == "no") scene.dialogGDPR.OnClickNo();
					else Console.Out.WriteLine("gdpr yes or gdpr no");
					break;
				case "rate":
					if (!Shown(scene.dialogRateUs)) break;
					if (argument == "never") scene.dialogRateUs.OnClickNever();
					else if (argument == "later") scene.dialogRateUs.OnClickNotNow();
					else if (int.TryParse(argument, out int smile) && smile >= 0 && smile <= 4) scene.dialogRateUs.OnClickSmile(smile);
					else Console.Out.WriteLine("rate 0 to 4, rate never or rate later");
					break;
				case "pause":
					PlayerLoop.Send("OnApplicationPause", true);
					PlayerLoop.Send("OnApplicationFocus", false);
					break;
				case "resume":
					PlayerLoop.Send("OnApplicationPause", false);
					PlayerLoop.Send("OnApplicationFocus", true);
					break;
				case "console":
					scene.console.Execute(argument);
					break;
				case "look":
					Console.Out.WriteLine(Look());
					break;
				default:
					Console.Out.WriteLine("Unknown command: " + line.Trim() + " (" + Commands + ")");
					break;
			}

			return true;
		}

		/// <summary>
		/// Runs seconds of frames, 60 a second.
		/// </summary>
		public void Wait(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60f); i++)
			{
				// Each step lasts exactly 1/60 s, where a real player's frame times vary; wait 0.5
				// runs 30 steps and clears the one-tap-a-frame mark after each.
				PlayerLoop.Step(1f / 60f);
				buttonTapped = false;
			}
		}

		/// <summary>
		/// Sends OnApplicationQuit, then unloads everything.
		/// </summary>
		public void Quit()
		{
			PlayerLoop.Send("OnApplicationQuit");
			PlayerLoop.Unload();
		}

		/// <summary>
		/// One line: the hero's position and state, the score and the next blocks ahead.
		/// </summary>
		public string Look()
		{
			Vector3 position = scene.hero.transform.position;
			var ahead = UnityEngine.Object.FindObjectsOfType<ActorStair>()
				.Where(stair => stair.transform.position.z > position.z)
				.OrderBy(stair => stair.transform.position.z)
				.Take(4)
				.Select(stair => stair.stairType.stairType);

			return "hero " + position + " " + scene.hero.heroState.state + ", score " + scene.session.score
				+ ", ahead: " + string.Join(" ", ahead);
		}

		bool Shown(MonoBehaviour dialog)
		{
			if (dialog.gameObject.activeInHierarchy) return true;

			Console.Out.WriteLine("The " + dialog.name + " dialog is not shown");
			return false;
		}

		/// <summary>
		/// The button can be touched only where it is shown, once its move there has ended, and
		/// once a frame.
		/// </summary>
		bool ButtonShown()
		{
			var view = scene.button.GetComponent<ViewButtonRestart>();
			if (!buttonTapped && view.transform.localPosition.Equals(view.startPos)) return true;

			Console.Out.WriteLine("The button is not shown");
			return false;
		}

		static System.Collections.Generic.List<T> Handlers<T>()
		{
			return UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).OfType<T>().ToList();
		}
	}
}
