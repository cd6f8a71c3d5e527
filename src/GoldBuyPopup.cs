using UnityEngine;

/// <summary>The gold gamble: the staked gold times 1, 2 or 3.</summary>
public class GoldBuyPopup : MonoBehaviour
{
	public void GambleSetting(int nGold)
	{
		int nWinGold = nGold * Random.Range(1, 4);
		DataManager.instance.StoreAndAchievAddGold(nWinGold);
		GetComponent<UILabel>().text = string.Format(HDTextLanguage.TextManager.instance.GetText("GoldGambleResult"), nWinGold);
	}
}
