using UnityEngine;

/// <summary>The rune gamble: one rune of a random kind.</summary>
public class RuneBuyPopup : MonoBehaviour
{
	public void GambleMaterial(bool bFlag)
	{
		int nRuneType = Random.Range(0, DataManager.instance.m_nRuneCount.Length);
		DataManager.instance.AddRune(nRuneType, 1);
		GetComponent<UILabel>().text = string.Format(HDTextLanguage.TextManager.instance.GetText("RuneGambleResult"), nRuneType + 1);
	}
}
