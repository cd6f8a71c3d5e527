/*
 * Checks the real-money store rows. Clicking without a ready store only shows a popup. With a
 * ready store, a click shows its localized price text and opens the matching checkout, and an
 * unpaid answer clears the buy flag and the indicator. Package cells pick a panel and art from
 * their index.
 */
using System.Collections.Generic;
using DefineEnum;
using DefineStruct;
using Xunit;
using IAPProduct = Purchaser.IAPProduct;

public class MoneyRowTests : SceneTest
{
	/// <summary>The buy flag and whether the indicator shows.</summary>
	private static (bool, bool) BuyState()
	{
		// The pair (buy flag, indicator shown) lets each assertion check both waiting signals at
		// once.
		return (HDStore.StoreManager.instance.m_bNowBuyFlag, Indicator.instance.gameObject.activeSelf);
	}

	private static StorePackageCellObject Package(int nPackageIndex)
	{
		StorePackageCellObject cell = Program.MakeCell<StorePackageCellObject>();
		cell.Init(new PackageProductData { nPackageIndex = nPackageIndex, nPrice = 5500, strPackageTitle = "Package_Starter", PackageProductInfo = new List<PackageProductInfo>
		{
			new PackageProductInfo { strComment = "Package_Item_MagicStone", eProductValue = 500 },
			new PackageProductInfo { strComment = "Package_Item_Gold", eProductValue = 9000 },
		} });
		return cell;
	}

	[Fact]
	public void MoneyRowWithTheStoreNotReadyOnlySaysSo()
	{
		StoneRowTests.Row(StorePriceType.Money, PackageProductType.MagicStone, nIndex: 6).BuyButtonClick();
		// No SetStoreForTest call here, so Purchaser is not ready and the click opens no checkout.
		Assert.Equal("The store is not available right now. Please try again later.", LastPopupText());
		Assert.Equal((false, false), BuyState());
		Assert.Null(Purchaser.Instance.m_CheckoutProduct);
	}

	[Fact]
	public void MoneyRowWithTheStoreReadyShowsTheStorePriceAndChecksOutItsProduct()
	{
		Purchaser.Instance.SetStoreForTest(new Dictionary<IAPProduct, string> { { IAPProduct.PACKAGE_BUFF01, "$1.99" }, { IAPProduct.PACKAGE_BUFF02, "$2.99" }, { IAPProduct.MAGICSTONE_03, "$3.99" } });
		// Rows 6 and 7 map to the two buff packages; any other money row casts nNumber, and
		// nNumber 2 is MAGICSTONE_03.
		foreach ((int nIndex, IAPProduct eProduct, string strPrice) in new[] { (6, IAPProduct.PACKAGE_BUFF01, "$1.99"), (7, IAPProduct.PACKAGE_BUFF02, "$2.99"), (2, IAPProduct.MAGICSTONE_03, "$3.99") })
		{
			StoreCellObject cell = StoneRowTests.Row(StorePriceType.Money, PackageProductType.MagicStone, nIndex: nIndex, nNumber: 2);
			Assert.Equal(strPrice, cell.PriceLabel.text);
			cell.BuyButtonClick();
			Assert.Equal((true, true), BuyState());
			Assert.Equal(eProduct, Purchaser.Instance.m_CheckoutProduct);
			// The unpaid answer must turn off both the flag and the indicator before the next row
			// is clicked.
			Purchaser.Instance.CloseCheckout();
			Assert.Equal((false, false), BuyState());
		}
	}

	[Fact]
	public void PackageRowShowsItsPanelArtItemsAndPrice()
	{
		foreach ((int nIndex, string strBackground, string strTitle) in new[] { (0, "ui_newpackage_1", "ui_newpackage_8"), (4, "ui_newpackage_2", "ui_newpackage_9"), (8, "ui_newpackage_3", "ui_newpackage_10") })
		{
			StorePackageCellObject cell = Package(nIndex);
			// Index % 3 picks the panel: 0 (0 % 3 = 0) and 8 (8 % 3 = 2) use the right panel, and
			// 4 (4 % 3 = 1) uses the left.
			bool bRight = nIndex % 3 != 1;
			Assert.Equal(bRight, cell.PackageRightObject.activeSelf);
			Assert.Equal(!bRight, cell.PackageLeftObject.activeSelf);
			Assert.Equal(strBackground, cell.BackgroundSprite.spriteName);
			Assert.Equal(strTitle, (bRight ? cell.PackageRightTitleSprite : cell.PackageLeftTitleSprite).spriteName);
			// The product art is number nIndex / 3 + 4: index 0 gives 4, 4 gives 5 and 8 gives 6.
			Assert.Equal("ui_newpackage_" + (nIndex / 3 + 4), (bRight ? cell.PackageRightProductSprite : cell.PackageLeftProductSprite).spriteName);
			Assert.Equal("Starter Package", (bRight ? cell.PackageRightTitleLabel : cell.PackageLeftTitleLabel).text);
			Assert.Equal("Gold", (bRight ? cell.PackageRightProductTitleLabels : cell.PackageLeftProductTitleLabels)[1].text);
			Assert.Equal("+9000", (bRight ? cell.PackageRightProductCountLabels : cell.PackageLeftProductCountLabels)[1].text);
			// With the store not ready, the price shows nPrice followed by " won".
			Assert.Equal("5500 won", (bRight ? cell.PackageRightPriceLabel : cell.PackageLeftPriceLabel).text);
		}

		// Package n is product 6 + n, so package 9 is PACKAGE_10, whose store price text should
		// replace the won price.
		Purchaser.Instance.SetStoreForTest(new Dictionary<IAPProduct, string> { { IAPProduct.PACKAGE_10, "$9.99" } });
		StorePackageCellObject nine = Package(9);
		Assert.Equal(string.Empty, nine.PackageRightProductCountLabels[0].text);
		Assert.Equal("$9.99", nine.PackageRightPriceLabel.text);
	}

	[Fact]
	public void PackageRowChecksOutItsProductAndTheUnpaidAnswerEndsTheWait()
	{
		// Package 4 is product 6 + 4, which is PACKAGE_05.
		Package(4).BuyButtonClick();
		Assert.Equal((true, true), BuyState());
		Assert.Equal(IAPProduct.PACKAGE_05, Purchaser.Instance.m_CheckoutProduct);
		Purchaser.Instance.CloseCheckout();
		Assert.Equal((false, false), BuyState());
	}
}
