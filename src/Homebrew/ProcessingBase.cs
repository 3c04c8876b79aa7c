using System;

namespace Homebrew
{
	/// <summary>
	/// A processing registers its signal handlers, its ticks and its group fields when made, and
	/// takes them back on Dispose.
	/// </summary>
	public abstract class ProcessingBase : IDisposable
	{
		protected ProcessingBase()
		{
			ProcessingSignals.Default.Add(this);
			ProcessingUpdate.Default.Add(this);
			ProcessingGroupAttributes.Default.Setup(this);
		}

		public void Dispose()
		{
			ProcessingSignals.Default.Remove(this);
			ProcessingUpdate.Default.Remove(this);
			OnDispose();
		}

		protected virtual void OnDispose()
		{
		}
	}
}
