// Stand-in for the app store's billing, which can't be reached here. It is never ready unless a
// test's own call makes it so, and a checkout always ends unpaid.
using System.Collections.Generic;

public class Purchaser
{
	public static readonly Purchaser Instance = new Purchaser();

	/// <summary>Money rows cast nNumber 0 to 5 to the stone packs; package n is entry 6 + n.</summary>
	public enum IAPProduct
	{
		MAGICSTONE_01, MAGICSTONE_02, MAGICSTONE_03, MAGICSTONE_04, MAGICSTONE_05, MAGICSTONE_06,
		PACKAGE_01, PACKAGE_02, PACKAGE_03, PACKAGE_04, PACKAGE_05, PACKAGE_06,
		PACKAGE_07, PACKAGE_08, PACKAGE_09, PACKAGE_10, PACKAGE_11,
		PACKAGE_BUFF01, PACKAGE_BUFF02,
	}

	public delegate void PurchaseDelegate(IAPProduct product, bool succeed);

	/// <summary>Where the store's answer goes; HDStore.StoreManager gives it.</summary>
	public PurchaseDelegate m_PurchaseDelegate;

	/// <summary>The product whose checkout is open, if any.</summary>
	public IAPProduct? m_CheckoutProduct;

	private Dictionary<IAPProduct, string> m_LocalizePrices;

	public bool IsInitialized()
	{
		return m_LocalizePrices != null;
	}

	/// <summary>For tests alone: the store's price texts make it ready; null makes it not ready.</summary>
	public void SetStoreForTest(Dictionary<IAPProduct, string> localizePrices)
	{
		m_LocalizePrices = localizePrices;
	}

	public string GetLocalizePrice(IAPProduct product)
	{
		return m_LocalizePrices[product];
	}

	/// <summary>Opens the checkout; its answer comes when the buyer leaves it (CloseCheckout).</summary>
	public void BuyProduct(IAPProduct product)
	{
		m_CheckoutProduct = product;
	}

	/// <summary>The buyer leaves the checkout: the answer is always unpaid.</summary>
	public void CloseCheckout()
	{
		IAPProduct product = m_CheckoutProduct.Value;
		m_CheckoutProduct = null;
		m_PurchaseDelegate(product, false);
	}
}
