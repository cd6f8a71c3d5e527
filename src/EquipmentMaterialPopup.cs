using UnityEngine;

/// <summary>The equipment material gamble: from nMin to nMax materials.</summary>
public class EquipmentMaterialPopup : MonoBehaviour
{
	public void GambleMaterial(int nMin, int nMax)
	{
		int nCount = Random.Range(nMin, nMax + 1);
		DataManager.instance.AddEquipmentMaterial(nCount);
		GetComponent<UILabel>().text = string.Format(HDTextLanguage.TextManager.instance.GetText("MaterialGambleResult"), nCount);
	}
}
