/*
 * Base for views that join the default signal bus while enabled and leave it when disabled.
 */
using Homebrew;
using System.Collections.Generic;
using UnityEngine;

namespace Cellar
{
	public abstract class BaseView : MonoCached
	{
		protected override void HandleEnable()
		{
			ProcessingSignals.Default.Add(this);
		}

		protected override void HandleDisable()
		{
			ProcessingSignals.Default.Remove(this);
		}
	}
}
