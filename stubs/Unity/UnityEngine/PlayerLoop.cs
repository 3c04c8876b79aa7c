// Stand-in for the Unity engine: the frame loop that the host program drives. Not Unity API: the
// stand-in's own entry for the program that plays the game.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static readonly List<(MonoBehaviour, IEnumerator)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

		static float fixedTime;

		/// <summary>
		/// One frame of the given length: the fixed steps that the scaled time allows (FixedUpdate,
		/// then physics), then Start and Update, then the running coroutines.
		/// </summary>
		public static void Step(float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			fixedTime += Time.deltaTime;

			while (fixedTime >= Time.fixedDeltaTime - 0.0001f)
			{
				fixedTime -= Time.fixedDeltaTime;
				Running(true).ForEach(behaviour => Messages.Send(behaviour, "FixedUpdate"));
				Physics.Step(Time.fixedDeltaTime);
			}

			foreach (Behaviour behaviour in Running(true))
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Messages.Send(behaviour, "Start");
				}
			}

			Running(true).ForEach(behaviour => Messages.Send(behaviour, "Update"));

			foreach (var (owner, routine) in coroutines.ToArray())
			{
				if (routine.Current is AsyncOperation operation && !operation.isDone && owner) continue;

				if (!owner || !owner.gameObject.activeInHierarchy || !routine.MoveNext())
				{
					coroutines.Remove((owner, routine));
				}
			}
		}

		/// <summary>
		/// Sends a message such as OnApplicationPause to every active behaviour.
		/// </summary>
		public static void Send(string message, params object[] args)
		{
			foreach (Behaviour behaviour in Running(false))
			{
				Messages.Send(behaviour, message, args);
			}
		}

		/// <summary>
		/// Destroys every object, the loaded scene and the objects made since.
		/// </summary>
		public static void Unload()
		{
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (go.transform.parent == null) Object.Destroy(go);
			}

			coroutines.Clear();
			fixedTime = 0f;
			Time.timeScale = 1f;
		}

		static List<Behaviour> Running(bool enabledOnly)
		{
			var list = new List<Behaviour>();

			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (!go.activeInHierarchy) continue;

				foreach (Component component in go.components.ToArray())
				{
					if (component is Behaviour behaviour && behaviour.awoken && (behaviour.enabled || !enabledOnly))
					{
						list.Add(behaviour);
					}
				}
			}

			return list;
		}
	}
}
