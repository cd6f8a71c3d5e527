using System.Collections.Generic;
using UnityEngine;

namespace HDTextLanguage
{
	/// <summary>
	/// Texts by key from the English text table, and the font that labels show them in.
	/// </summary>
	public class TextManager : MonoBehaviour
	{
		public static TextManager instance;

		public Font m_Font;

		private readonly Dictionary<string, string> m_Texts = new Dictionary<string, string>();

		private void Awake()
		{
			instance = this;
			// A line is a key, a tab, then the text.
			foreach (string strLine in Resources.Load<TextAsset>("TextTable").text.Split('\n'))
			{
				string[] parts = strLine.TrimEnd('\r').Split('\t');
				if (parts.Length == 2)
				{
					m_Texts[parts[0]] = parts[1];
				}
			}
		}

		/// <summary>The key's text; a key the table lacks comes back as itself.</summary>
		public string GetText(string strKey)
		{
			string strText;
			return m_Texts.TryGetValue(strKey, out strText) ? strText : strKey;
		}

		public void SetFont(UILabel label)
		{
			label.trueTypeFont = m_Font;
		}
	}
}
