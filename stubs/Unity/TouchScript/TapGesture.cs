// Stand-in for TouchScript (TouchScript.Gestures): recognises a tap on its object.
using System;
using UnityEngine;

namespace TouchScript.Gestures
{
	public class TapGesture : MonoBehaviour
	{
		public event EventHandler<EventArgs> Tapped;

		/// <summary>
		/// The stand-in's own entry, not TouchScript API: the player program delivers a tap here.
		/// </summary>
		public void Tap()
		{
			Tapped?.Invoke(this, EventArgs.Empty);
		}
	}
}
