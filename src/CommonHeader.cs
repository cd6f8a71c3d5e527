public static class CommonHeader
{
	/// <summary>Waves in one world.</summary>
	public const int WorldGap = 100;

	/// <summary>Gold that a gold gamble stakes for each world reached.</summary>
	public const int StoreDefaultBuyGold = 1000;
}
