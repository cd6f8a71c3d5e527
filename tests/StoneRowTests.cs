/*
 * Checks the store's priced rows: how a row shows its price, art and wave-based descriptions, and
 * that every product bought with magic stones grants its reward for 100 stones. It also checks
 * that too few stones buy nothing, how boss and escape tickets are sized, and that gamble rewards
 * stay in range. Every row comes from Row, so the price is always 100.
 */
using System;
using System.Linq;
using DefineEnum;
using DefineStruct;
using UnityEngine;
using Xunit;

public class StoneRowTests : SceneTest
{
	/// <summary>
	/// Builds a fresh cell from a StoreInfo whose title and comment keys come from the product
	/// name, with price fixed at 100 and a default reward of 7 that the fixed-amount checks compare
	/// against.
	/// </summary>
	public static StoreCellObject Row(StorePriceType ePrice, PackageProductType eProduct, int nIndex = 0, int nNumber = 0, int nRewardValue = 7)
	{
		StoreCellObject cell = Program.MakeCell<StoreCellObject>();
		cell.Init(new StoreInfo { nIndex = nIndex, nNumber = nNumber, nPrice = 100, nRewardValue = nRewardValue, strTitle = "Store_" + eProduct, strComment = "Store_" + eProduct + "_Comment", eStorePriceType = ePrice, eStoreMenuType = StoreMenuType.Cash, ePackageProductType = eProduct });
		return cell;
	}

	[Fact]
	public void RowShowsItsPriceArtAndWorldBasedComment()
	{
		// The descriptions depend on the last wave played; wave 250 is why the boss ticket row
		// below reads 10.
		DataManager.instance.m_nLastPlayWave = 250;

		// With nNumber 2 the row expects the ui_cash_3 art, and a money price hides the stone cost
		// label and icon.
		StoreCellObject money = Row(StorePriceType.Money, PackageProductType.MagicStone, nNumber: 2);
		Assert.Equal("100 won", money.PriceLabel.text);
		Assert.Equal("ui_store_26", money.BackgroundSprite.spriteName);
		Assert.Equal("ui_cash_3", money.ProductSprite.spriteName);
		Assert.False(money.CashValueLabel.gameObject.activeSelf);
		Assert.False(money.CashIcon.activeSelf);

		StoreCellObject stone = Row(StorePriceType.Cash, PackageProductType.EquipmentMaterialGamble);
		Assert.Equal("Material Gamble", stone.ProductLabel.text);
		Assert.Equal("100", stone.CashValueLabel.text);
		Assert.Equal("Magic Stones", stone.CashLabel.text);
		Assert.True(stone.CashIcon.activeSelf && stone.CashLabel.gameObject.activeSelf);
		Assert.False(stone.PriceLabel.gameObject.activeSelf);
		Assert.Equal("30 to 150 equipment materials", stone.TextLabel.text);
		Assert.Equal("10 world boss tickets", Row(StorePriceType.Cash, PackageProductType.BossTicket).TextLabel.text);
		Assert.Equal("Up to three times 3000 gold", Row(StorePriceType.Cash, PackageProductType.GoldGamble).TextLabel.text);
	}

	[Fact]
	public void StonesBuyEveryProductAndTooFewBuyNothing()
	{
		DataManager data = DataManager.instance;
		// Readers must follow PackageProductType order, because a product's integer value indexes
		// this array; gold is read again by the last entry.
		Func<int>[] values =
		{
			() => data.m_nGold, () => data.m_nMagicStone,
			() => data.m_nDropItem[0], () => data.m_nDropItem[1], () => data.m_nDropItem[2], () => data.m_nDropItem[3],
			() => data.m_nBuffValue[0], () => data.m_nBuffValue[1], () => data.m_nBuffValue[2], () => data.m_nBuffValue[3],
			() => data.m_nFairyCount[0], () => data.m_nFairyCount[1],
			() => data.m_nTicket, () => data.m_nRuneCount.Sum(), () => data.m_nEmergencyEscapeTicket,
			() => data.m_nEquipmentMaterial, () => data.m_nGold,
		};
		foreach (PackageProductType eProduct in Enum.GetValues<PackageProductType>())
		{
			StoreCellObject cell = Row(StorePriceType.Cash, eProduct);
			// Stones are reset every pass, so each 100-stone purchase leaves 900.
			data.m_nMagicStone = 1000;
			int nBefore = values[(int)eProduct]();
			cell.BuyButtonClick();
			// A stone pack's grant is counted before its price is taken off.
			int nGain = values[(int)eProduct]() - nBefore + (eProduct == PackageProductType.MagicStone ? 100 : 0);
			// Products up to HealFairy grant exactly the reward of 7; later ones size their own
			// grant, so only a positive gain is required.
			Assert.True(eProduct <= PackageProductType.HealFairy ? nGain == 7 : nGain > 0, eProduct + " granted " + nGain);
			// For example, a stone pack starts at 1000, loses 100 and gains 7, ending at 907.
			Assert.Equal(eProduct == PackageProductType.MagicStone ? 907 : 900, data.m_nMagicStone);
			// Each purchase must raise exactly one popup; clearing the list keeps the next pass's
			// count separate.
			Assert.Single(HDPopup.PopupManager.instance.m_PopupList);
			HDPopup.PopupManager.instance.m_PopupList.Clear();
		}

		// 99 is one short of the price, so a toast appears and neither stones nor gold change.
		data.m_nMagicStone = 99;
		int nGold = data.m_nGold;
		Row(StorePriceType.Cash, PackageProductType.Gold).BuyButtonClick();
		Assert.Equal("Not enough magic stones.", HDPopup.PopupManager.instance.m_ToastLabel.text);
		Assert.Equal(99, data.m_nMagicStone);
		Assert.Equal(nGold, data.m_nGold);
	}

	[Fact]
	public void BossTicketsAreTwiceTheNeedOfTheBossOfTheWorldReached()
	{
		// Waves 1 and 100 give 4 tickets, 101 gives 6 and 250 gives 10, so the count steps up
		// between waves 100 and 101.
		foreach ((int nWave, int nTickets) in new[] { (1, 4), (100, 4), (101, 6), (250, 10) })
		{
			DataManager.instance.m_nLastPlayWave = nWave;
			DataManager.instance.m_nMagicStone = 100;
			DataManager.instance.m_nTicket = 0;
			StoreCellObject cell = Row(StorePriceType.Cash, PackageProductType.BossTicket);
			Assert.Equal(nTickets + " world boss tickets", cell.TextLabel.text);
			cell.BuyButtonClick();
			Assert.Equal(nTickets, DataManager.instance.m_nTicket);
			Assert.Equal("You got " + nTickets + " boss tickets!", LastPopupText());
		}
	}

	[Fact]
	public void EscapeTicketsAreTenWhateverTheRowSaysAndOpenEscape()
	{
		DataManager.instance.m_nMagicStone = 100;
		// The row's reward of 3 is expected to be ignored, with 10 tickets granted and escape
		// turned on.
		Row(StorePriceType.Cash, PackageProductType.EmergencyEscapeTicket, nRewardValue: 3).BuyButtonClick();
		Assert.Equal(10, DataManager.instance.m_nEmergencyEscapeTicket);
		Assert.True(DataManager.instance.m_bEmergencyEscape);
	}

	[Fact]
	public void GamblesGrantWithinTheirRangeAndShowIt()
	{
		DataManager data = DataManager.instance;
		data.m_nLastPlayWave = 250;
		// Gambles are random, so 50 rounds sample them, and 300 stones pay for the three purchases
		// each round.
		for (int i = 0; i < 50; i++)
		{
			int nMaterial = data.m_nEquipmentMaterial;
			int nGold = data.m_nGold;
			data.m_nMagicStone = 300;
			Row(StorePriceType.Cash, PackageProductType.EquipmentMaterialGamble).BuyButtonClick();
			Assert.InRange(data.m_nEquipmentMaterial - nMaterial, 30, 150);
			Row(StorePriceType.Cash, PackageProductType.GoldGamble).BuyButtonClick();
			// The gold gamble pays 3000 times one to three, and the popup must show the same
			// amount.
			Assert.Contains(data.m_nGold - nGold, new[] { 3000, 6000, 9000 });
			Assert.Equal("You got " + (data.m_nGold - nGold) + " gold!", LastPopupText());
			Row(StorePriceType.Cash, PackageProductType.RuneGamble).BuyButtonClick();
			// Each rune gamble adds exactly one rune summed over all rune kinds.
			Assert.Equal(i + 1, data.m_nRuneCount.Sum());
		}
	}
}
