namespace Homebrew
{
	/// <summary>
	/// The framework's clock: the engine's unscaled frame time times its own timeScale.
	/// </summary>
	public class Time
	{
		public static Time Default;

		public float timeScale = 1f;

		public float deltaTime
		{
			get { return UnityEngine.Time.unscaledDeltaTime * timeScale; }
		}

		/// <summary>
		/// The engine already runs more fixed steps when its own timeScale rises.
		/// </summary>
		public float deltaTimeFixed
		{
			get { return UnityEngine.Time.fixedDeltaTime; }
		}

		public static float DeltaTime
		{
			get { return Default.deltaTime; }
		}
	}
}
