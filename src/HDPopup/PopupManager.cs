using System.Collections.Generic;
using UnityEngine;

namespace HDPopup
{
	/// <summary>
	/// Opens popups, each an object with a UILabel and, for a gamble, the gamble's component, and
	/// shows toasts on the toast label.
	/// </summary>
	public class PopupManager : MonoBehaviour
	{
		public static PopupManager instance;

		public UILabel m_ToastLabel;

		/// <summary>The open popups, the topmost last.</summary>
		public List<GameObject> m_PopupList = new List<GameObject>();

		private void Awake()
		{
			instance = this;
		}

		public GameObject CreatePopup(DefineEnum.PopupType eType, DefineEnum.PopupAddType eAddType)
		{
			GameObject popup = new GameObject(eType.ToString());
			popup.AddComponent<UILabel>();
			switch (eType)
			{
				case DefineEnum.PopupType.RuneBuyPopup:
					popup.AddComponent<RuneBuyPopup>();
					break;
				case DefineEnum.PopupType.EquipmentMaterialPopup:
					popup.AddComponent<EquipmentMaterialPopup>();
					break;
				case DefineEnum.PopupType.GoldBuyPopup:
					popup.AddComponent<GoldBuyPopup>();
					break;
			}
			// Overlap, the only way to add one, puts it on top of the others.
			m_PopupList.Add(popup);
			return popup;
		}

		public void CreateTextPopup(string strText, DefineEnum.PopupAddType eAddType)
		{
			CreatePopup(DefineEnum.PopupType.TextPopup, eAddType).GetComponent<UILabel>().text = strText;
		}

		public void CreateToast(string strText)
		{
			m_ToastLabel.text = strText;
		}
	}
}
