// Stand-in for the Unity engine: a component that can be switched on and off and that receives
// the lifecycle messages.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		[SerializeField]
		bool isEnabled = true;

		internal bool awoken;
		internal bool enableSent;
		internal bool started;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (value == isEnabled) return;

				isEnabled = value;

				if (!value)
				{
					Sleep();
				}
				else if (gameObject.activeInHierarchy)
				{
					Wake();
				}
			}
		}

		/// <summary>
		/// Awake once, then OnEnable when switched on and still active.
		/// </summary>
		internal void Wake()
		{
			if (destroyed) return;

			if (!awoken)
			{
				awoken = true;
				Messages.Send(this, "Awake");
			}

			if (isEnabled && !enableSent && !destroyed && gameObject.activeInHierarchy)
			{
				enableSent = true;
				Messages.Send(this, "OnEnable");
			}
		}

		internal void Sleep()
		{
			if (!enableSent) return;

			enableSent = false;
			Messages.Send(this, "OnDisable");
		}

		internal void Kill()
		{
			if (awoken && !destroyed)
			{
				Messages.Send(this, "OnDestroy");
			}
		}
	}
}
