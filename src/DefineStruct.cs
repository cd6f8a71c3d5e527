using System.Collections.Generic;

namespace DefineStruct
{
	/// <summary>A shop row from the store table.</summary>
	public struct StoreInfo
	{
		public int nIndex;
		public int nNumber;
		public int nPrice;
		public int nRewardValue;
		public string strTitle;
		public string strComment;
		public DefineEnum.StorePriceType eStorePriceType;
		public DefineEnum.StoreMenuType eStoreMenuType;
		public DefineEnum.PackageProductType ePackageProductType;
	}

	/// <summary>One item line of a package: its text key and its count.</summary>
	public struct PackageProductInfo
	{
		public string strComment;
		public int eProductValue;
	}

	/// <summary>A real-money package row.</summary>
	public struct PackageProductData
	{
		public int nPackageIndex;
		public int nPrice;
		public string strPackageTitle;
		public List<PackageProductInfo> PackageProductInfo;
	}

	/// <summary>A world boss; a row of the WorldBossMonsterInfo table.</summary>
	public struct WorldBossMonsterInfo
	{
		public int nNeedTicketValue;
	}
}
