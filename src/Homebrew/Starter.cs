using System.Collections.Generic;
using UnityEngine;

namespace Homebrew
{
	/// <summary>
	/// The scene's entry: makes the framework, registers the assets it holds, then sets up the
	/// game; it drives the framework's ticks and disposes the Toolbox on quit.
	/// </summary>
	public class Starter : MonoCached
	{
		/// <summary>
		/// The factories, the game data and the console commands, set by the scene.
		/// </summary>
		public List<UnityEngine.Object> assets = new List<UnityEngine.Object>();

		protected override void OnAwake()
		{
			ProcessingSignals.Default = new ProcessingSignals();
			ProcessingScene.Default = new ProcessingScene();
			ProcessingResources.Default = new ProcessingResources();
			ProcessingGroupAttributes.Default = new ProcessingGroupAttributes();
			ProcessingEntities.Default = new ProcessingEntities();
			ProcessingUpdate.Default = new ProcessingUpdate();
			Time.Default = new Time();

			Toolbox.Add<ProcessingGoPool>();

			foreach (UnityEngine.Object asset in assets)
			{
				Toolbox.Add(asset);
			}

			Setup();
			PostSetup();
		}

		protected virtual void Setup()
		{
		}

		protected virtual void PostSetup()
		{
		}

		protected override void OnBeforeDestroy()
		{
			Toolbox.Dispose();
		}

		void Update()
		{
			ProcessingUpdate.Default.Tick();
		}

		void FixedUpdate()
		{
			ProcessingUpdate.Default.TickFixed();
		}

		void OnApplicationQuit()
		{
			Toolbox.Dispose();
		}
	}
}
