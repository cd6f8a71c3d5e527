using UnityEngine;

namespace HDStore
{
	/// <summary>Holds the buy flag while a purchase is at the store, and takes the store's answer.</summary>
	public class StoreManager : MonoBehaviour
	{
		public static StoreManager instance;

		public bool m_bNowBuyFlag;

		private void Awake()
		{
			instance = this;
		}

		public void SetPurchaseDelegate()
		{
			Purchaser.Instance.m_PurchaseDelegate = PurchaseDelegator;
		}

		private void PurchaseDelegator(Purchaser.IAPProduct product, bool succeed)
		{
			m_bNowBuyFlag = false;
			Indicator.instance.SetIndicator(false);
		}
	}
}
