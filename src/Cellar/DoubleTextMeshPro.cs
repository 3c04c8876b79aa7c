/*
 * Copies the first child TextMeshPro at awake into a second text layer with an offset and a
 * different color, and keeps both layers showing the same text.
 */
using Homebrew;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Cellar
{
	public class DoubleTextMeshPro : MonoCached
	{
		public Vector3 distance;
		public Color secondColor;

		TextMeshPro firstText;
		TextMeshPro secondText;

		protected override void OnAwake()
		{
			firstText = GetComponentInChildren<TextMeshPro>();
			// The copy is parented to this object, then offset by distance from the original's
			// local position.
			secondText = Instantiate(firstText);
			secondText.transform.parent = transform;
			secondText.transform.localPosition = firstText.transform.localPosition + distance;
			secondText.color = secondColor;
		}

		public void SetText(string text)
		{
			firstText.text = text;
			secondText.text = text;
		}

	}
}
