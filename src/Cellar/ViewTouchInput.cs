/*
 * Turns each pointer press on this UI element into a SignalTouch on the bus; releases do nothing.
 */
using Homebrew;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Cellar
{
	public class ViewTouchInput : BaseView, IPointerDownHandler, IPointerUpHandler
	{
		public void OnPointerDown(PointerEventData eventData)
		{
			ProcessingSignals.Default.Send(new SignalTouch());
		}

		public void OnPointerUp(PointerEventData eventData)
		{
		}
	}
}
