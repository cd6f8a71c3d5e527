/*
 * Checks the magic powder ad row. It checks the row's labels and that a click starts an ad and
 * refuses a second one while it plays. It also checks that an ad watched to the end grants one
 * powder, and that an ad closed early grants nothing.
 */
using UnityEngine;
using Xunit;

public class PowderAdRowTests : SceneTest
{
	[Fact]
	public void AdWatchedToTheEndGrantsOnePowderAndOneClosedEarlyFails()
	{
		StorePowderAdCellObject cell = Program.MakeCell<StorePowderAdCellObject>();
		Assert.Equal("Magic Powder", cell.ProductLabel.text);
		Assert.Equal("Watch an ad to get 1 magic powder", cell.TextLabel.text);
		Assert.Equal("Watch Ad", cell.PriceLabel.text);
		Assert.Equal("Magic Powder: 0", cell.PowderCountLabel.text);

		cell.BuyButtonClick();
		Assert.True(DataManager.instance.AdPlayFlag);
		cell.BuyButtonClick();
		Assert.Equal("No ad can be shown right now.", LastPopupText());
		AdsManager.Instance.CloseAd(true);
		Assert.Equal(1, DataManager.instance.m_nMagicPowder);
		Assert.False(DataManager.instance.AdPlayFlag);
		// The data is checked before a frame runs, but the count label only after it, so the label
		// is expected to catch up on a frame update.
		Engine.RunFrame();
		Assert.Equal("Magic Powder: 1", cell.PowderCountLabel.text);

		cell.BuyButtonClick();
		AdsManager.Instance.CloseAd(false);
		Assert.Equal("The ad was not watched to the end.", LastPopupText());
		Assert.Equal(1, DataManager.instance.m_nMagicPowder);
		Assert.False(DataManager.instance.AdPlayFlag);
	}
}
