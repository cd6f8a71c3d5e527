/*
 * StoreBuffType and FairyType values are cast to indexes into DataManager's m_nBuffValue and
 * m_nFairyCount arrays, so their order and counts have to stay in step with those arrays' lengths.
 */
namespace DefineEnum
{
	public enum StorePriceType
	{
		Money,
		Cash,
		Powder,
	}

	public enum StoreMenuType
	{
		Cash,
		Powder,
		Package,
	}

	public enum PackageProductType
	{
		Gold,
		MagicStone,
		EquipWeapon,
		EquipArmor,
		EquipShield,
		EquipHelmet,
		GameSpeedBuff,
		GoldBuff,
		AutoFairyAttackBuff,
		AutoFairyHealBuff,
		AttackFairy,
		HealFairy,
		BossTicket,
		RuneGamble,
		EmergencyEscapeTicket,
		EquipmentMaterialGamble,
		GoldGamble,
	}

	public enum PopupAddType
	{
		/// <summary>On top of the popups already open.</summary>
		Overlap,
	}

	public enum PopupType
	{
		TextPopup,
		RuneBuyPopup,
		EquipmentMaterialPopup,
		GoldBuyPopup,
	}

	public enum StoreBuffType
	{
		GameSpeed,
		Gold,
		AutoSword,
		AutoHeal,
	}

	public enum FairyType
	{
		Attaker,
		Healer,
	}
}
