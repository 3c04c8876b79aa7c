/*
 * Unity calls the private Awake, OnEnable, OnDisable and OnDestroy by name; each forwards to a
 * protected virtual hook, which subclasses such as Actor and Starter override.
 */
using UnityEngine;

namespace Homebrew
{
	/// <summary>
	/// Turns the engine's messages into overridable methods.
	/// </summary>
	public class MonoCached : MonoBehaviour
	{
		protected virtual void OnAwake()
		{
		}

		protected virtual void HandleEnable()
		{
		}

		protected virtual void HandleDisable()
		{
		}

		protected virtual void OnBeforeDestroy()
		{
		}

		void Awake()
		{
			OnAwake();
		}

		void OnEnable()
		{
			HandleEnable();
		}

		void OnDisable()
		{
			HandleDisable();
		}

		void OnDestroy()
		{
			OnBeforeDestroy();
		}
	}
}
