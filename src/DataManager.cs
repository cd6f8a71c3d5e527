/*
 * Keeps the player's currencies and inventory counts in public fields of one component, reached
 * through the static instance that Awake sets. Awake also reads the world boss table. The Add and
 * Use methods change a single field by a signed amount, with no range checks, and ignore their
 * bool arguments.
 */
using System.Collections.Generic;
using DefineStruct;
using UnityEngine;

/// <summary>
/// The player's values, in memory from a new player's on, and the world boss table.
/// </summary>
public class DataManager : MonoBehaviour
{
	public static DataManager instance;

	public int m_nLastPlayWave = 1;
	public int m_nMagicStone;
	public int m_nMagicPowder;
	public int m_nGold;
	public int m_nTicket;
	public int m_nEmergencyEscapeTicket;
	public bool m_bEmergencyEscape;
	public int m_nEquipmentMaterial;
	public bool AdPlayFlag;

	/// <summary>Items by AddDropItem's type: 0 weapon, 1 armour, 2 shield, 3 helmet.</summary>
	public int[] m_nDropItem = new int[4];
	public int[] m_nBuffValue = new int[4];
	public int[] m_nFairyCount = new int[2];
	/// <summary>
	/// Five rune kinds; RuneBuyPopup draws a type from 0 to Length - 1.
	/// </summary>
	public int[] m_nRuneCount = new int[5];

	public List<WorldBossMonsterInfo> vWorldBossMonsterInfo = new List<WorldBossMonsterInfo>();

	private void Awake()
	{
		instance = this;
		// Needs a WorldBossMonsterInfo text file in Resources, because Load returns null when
		// there is none.
		string[] lines = Resources.Load<TextAsset>("WorldBossMonsterInfo").text.Split('\n');
		// The first line names the column.
		for (int i = 1; i < lines.Length; i++)
		{
			// Skips blank lines, such as the empty string after a final newline; int.Parse accepts
			// a trailing \r, since it is white space.
			if (lines[i].Trim().Length > 0)
			{
				vWorldBossMonsterInfo.Add(new WorldBossMonsterInfo { nNeedTicketValue = int.Parse(lines[i]) });
			}
		}
	}

	public void UseMagicStone(int nValue)
	{
		// No check against the balance, so the count can go negative.
		m_nMagicStone -= nValue;
	}

	public void AddMagicStone(int nValue, bool bFlag)
	{
		m_nMagicStone += nValue;
	}

	public void StoreAndAchievAddGold(int nValue)
	{
		m_nGold += nValue;
	}

	public void AddDropItem(int nType, int nValue)
	{
		// nType must be 0 to 3, the array's length; any other value throws.
		m_nDropItem[nType] += nValue;
	}

	public void UseBuffItem(DefineEnum.StoreBuffType eType, int nValue, bool bFlag)
	{
		// The enum's integer value is the index, so StoreBuffType's four values match
		// m_nBuffValue's four slots.
		m_nBuffValue[(int)eType] += nValue;
	}

	public void FairyBuy(DefineEnum.FairyType eType, int nValue)
	{
		m_nFairyCount[(int)eType] += nValue;
	}

	public void AddTicket(int nValue, bool bFlag)
	{
		m_nTicket += nValue;
	}

	public void AddEmergencyEscapeTicket(int nValue)
	{
		m_nEmergencyEscapeTicket += nValue;
	}

	/// <summary>Escape is open while a ticket is held.</summary>
	public void EmergencyEscapeRefesh()
	{
		m_bEmergencyEscape = m_nEmergencyEscapeTicket > 0;
	}

	public void AddMagicPowder(int nValue, bool bFlag)
	{
		m_nMagicPowder += nValue;
	}

	public void AddRune(int nType, int nValue)
	{
		m_nRuneCount[nType] += nValue;
	}

	public void AddEquipmentMaterial(int nValue)
	{
		m_nEquipmentMaterial += nValue;
	}
}
