// Stand-in for TextMeshPro (TMPro): the base of the labels. There is no renderer: a label prints
// one line, naming its GameObject and its text, when its text changes while it is shown and when it
// is switched on or off.
using System;
using UnityEngine;

namespace TMPro
{
	public class TMP_Text : MonoBehaviour
	{
		[SerializeField]
		string m_text = "";

		public Color color = Color.white;

		public string text
		{
			get => m_text;
			set
			{
				if (value == m_text) return;

				m_text = value;

				if (enabled && gameObject.activeInHierarchy)
				{
					Print(m_text);
				}
			}
		}

		public void SetText(string text)
		{
			this.text = text;
		}

		void OnEnable()
		{
			if (m_text.Length > 0)
			{
				Print(m_text);
			}
		}

		void OnDisable()
		{
			if (!enabled)
			{
				Print("(hidden)");
			}
		}

		void Print(string shown)
		{
			Console.Out.WriteLine("[label] " + name + ": " + shown);
		}
	}
}
