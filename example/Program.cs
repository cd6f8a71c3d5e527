/*
 * Builds a scene of the game's managers, then runs one scripted session and prints each step. The
 * session springs a ball until its component turns itself off, then fills a store cell from each
 * of four rows and clicks its buy button. It then opens a package checkout and leaves it unpaid,
 * and watches an ad twice. MakeCell sets every widget field before the cell awakes, because Awake
 * runs on SetActive(true). ShowScene prints the popups and toast and then clears them, so each
 * call shows only what the step just before it produced. BuildScene must run first, since each
 * manager sets its static instance in its Awake.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DefineEnum;
using DefineStruct;
using UnityEngine;

/// <summary>
/// The start. It does the engine's part: builds the scene's objects, makes each cell as its prefab
/// would, runs frames, clicks the buttons and prints what the screen shows. The tests build their
/// objects through BuildScene and MakeCell.
/// </summary>
public static class Program
{
	/// <summary>A new scene with the game's managers and the hidden indicator.</summary>
	public static void BuildScene()
	{
		// Clears the frame loop's object list, so objects from an earlier scene or test get no
		// more Start or Update calls.
		Engine.NewScene();
		new GameObject("DataManager").AddComponent<DataManager>();
		new GameObject("TextManager").AddComponent<HDTextLanguage.TextManager>().m_Font = new Font { name = "GameFont" };
		GameObject sound = new GameObject("SoundManager");
		HDSound.SoundManager soundManager = sound.AddComponent<HDSound.SoundManager>();
		soundManager.m_AudioSource = sound.AddComponent<AudioSource>();
		// One clip per eSound name, in declaration order, so SoundPlay's m_SoundClips[(int)eSound]
		// finds the matching clip; StageMissionGet, for example, is index 1.
		soundManager.m_SoundClips = Array.ConvertAll(Enum.GetNames(typeof(HDSound.eSound)), strName => new AudioClip { name = strName });
		new GameObject("PopupManager").AddComponent<HDPopup.PopupManager>().m_ToastLabel = new GameObject("Toast").AddComponent<UILabel>();
		new GameObject("StoreManager").AddComponent<HDStore.StoreManager>();
		// The object is active when the component is added, so Awake sets Indicator.instance
		// first; SetIndicator(false) then hides it until a purchase waits.
		new GameObject("Indicator").AddComponent<Indicator>().SetIndicator(false);
	}

	/// <summary>
	/// Makes a cell as its prefab would: a child object for each UILabel, UISprite and GameObject
	/// field (four for an array), filled before the cell's object is activated and awakes.
	/// </summary>
	public static T MakeCell<T>() where T : MonoBehaviour
	{
		GameObject go = new GameObject(typeof(T).Name);
		// While the object is inactive, AddComponent does not call Awake; the cell awakes at
		// SetActive(true) below, with its fields already filled.
		go.SetActive(false);
		T cell = go.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			if (type != typeof(UILabel) && type != typeof(UISprite) && type != typeof(GameObject))
			{
				continue;
			}
			// Array fields get four children and other fields get one; a single field takes
			// element 0.
			Array children = Array.CreateInstance(type, field.FieldType.IsArray ? 4 : 1);
			for (int i = 0; i < children.Length; i++)
			{
				// A child is named after its field, with its index for arrays, such as "Labels[2]"
				// for an array field called Labels.
				GameObject child = new GameObject(field.Name + (field.FieldType.IsArray ? "[" + i + "]" : string.Empty));
				// The cast to object gives the nested conditional one common type for SetValue.
				children.SetValue(type == typeof(GameObject) ? child : type == typeof(UILabel) ? child.AddComponent<UILabel>() : (object)child.AddComponent<UISprite>(), i);
			}
			field.SetValue(cell, field.FieldType.IsArray ? children : children.GetValue(0));
		}
		go.SetActive(true);
		return cell;
	}

	/// <summary>The cell's shown labels and its sprite names.</summary>
	public static void Show(MonoBehaviour cell)
	{
		Console.WriteLine(cell.name + ":");
		foreach (FieldInfo field in cell.GetType().GetFields())
		{
			// A non-array value is wrapped in a one-element array, so both kinds go through the
			// same loop; a null field gives a null item and prints nothing.
			foreach (object item in field.GetValue(cell) as Array ?? new[] { field.GetValue(cell) })
			{
				UILabel label = item as UILabel;
				UISprite sprite = item as UISprite;
				// Only labels that have text and are active print, so the panel that a cell hid
				// stays out of the output; sprites print whatever their object's state.
				if (label != null && label.text != null && label.gameObject.activeSelf)
				{
					Console.WriteLine("  {0}: {1}", label.name, label.text);
				}
				else if (sprite != null && sprite.spriteName != null)
				{
					Console.WriteLine("  {0}: {1}", sprite.name, sprite.spriteName);
				}
			}
		}
	}

	/// <summary>The open popups and the toast, which then go away, the indicator and the player's
	/// values.</summary>
	public static void ShowScene()
	{
		DataManager data = DataManager.instance;
		foreach (GameObject popup in HDPopup.PopupManager.instance.m_PopupList)
		{
			Console.WriteLine("  popup {0}: {1}", popup.name, popup.GetComponent<UILabel>().text);
		}
		// Emptied so that the next ShowScene lists only the popups opened after this one.
		HDPopup.PopupManager.instance.m_PopupList.Clear();
		Console.WriteLine("  toast: {0}; indicator {1}; buy flag {2}; ad playing {3}", HDPopup.PopupManager.instance.m_ToastLabel.text, Indicator.instance.gameObject.activeSelf ? "on" : "off", HDStore.StoreManager.instance.m_bNowBuyFlag, data.AdPlayFlag);
		Console.WriteLine("  stones {0}, powder {1}, gold {2}, boss tickets {3}, escape tickets {4}, materials {5}, runes {6}, items {7}, buffs {8}, fairies {9}",
			data.m_nMagicStone, data.m_nMagicPowder, data.m_nGold, data.m_nTicket, data.m_nEmergencyEscapeTicket, data.m_nEquipmentMaterial,
			string.Join("/", data.m_nRuneCount), string.Join("/", data.m_nDropItem), string.Join("/", data.m_nBuffValue), string.Join("/", data.m_nFairyCount));
		HDPopup.PopupManager.instance.m_ToastLabel.text = null;
	}

	public static void Main()
	{
		BuildScene();
		DataManager.instance.m_nLastPlayWave = 250;
		DataManager.instance.m_nMagicStone = 500;

		GameObject ball = new GameObject("Ball");
		// The callback prints HDSpring.current, which the spring test expects to be the spring
		// that finished.
		HDSpring.Begin(ball, new Vector3(100f, 50f, 0f), 8f).onFinished = () => Console.WriteLine("onFinished ran for {0}", HDSpring.current.name);
		int nFrames = 0;
		// Counts frames until the spring has disabled its own component.
		for (; ball.GetComponent<HDSpring>().enabled; nFrames++)
		{
			Engine.RunFrame();
		}
		Console.WriteLine("Ball sprang to {0} in {1} frames", ball.transform.localPosition, nFrames);

		List<StoreInfo> rows = new List<StoreInfo>
		{
			new StoreInfo { nIndex = 0, nNumber = 0, nPrice = 1100, nRewardValue = 300, strTitle = "Store_MagicStonePack", strComment = "Store_MagicStonePack_Comment", eStorePriceType = StorePriceType.Money, eStoreMenuType = StoreMenuType.Cash, ePackageProductType = PackageProductType.MagicStone },
			new StoreInfo { nIndex = 8, nNumber = 1, nPrice = 100, strTitle = "Store_EquipmentMaterialGamble", strComment = "Store_EquipmentMaterialGamble_Comment", eStorePriceType = StorePriceType.Cash, eStoreMenuType = StoreMenuType.Cash, ePackageProductType = PackageProductType.EquipmentMaterialGamble },
			new StoreInfo { nIndex = 9, nNumber = 2, nPrice = 150, strTitle = "Store_BossTicket", strComment = "Store_BossTicket_Comment", eStorePriceType = StorePriceType.Cash, eStoreMenuType = StoreMenuType.Cash, ePackageProductType = PackageProductType.BossTicket },
			new StoreInfo { nIndex = 10, nNumber = 3, nPrice = 200, strTitle = "Store_GoldGamble", strComment = "Store_GoldGamble_Comment", eStorePriceType = StorePriceType.Cash, eStoreMenuType = StoreMenuType.Cash, ePackageProductType = PackageProductType.GoldGamble },
		};
		// Declared outside the loop, so after it ends the cell still holds the last row, the gold
		// gamble, and can be clicked again with the remaining stones.
		StoreCellObject cell = null;
		foreach (StoreInfo row in rows)
		{
			cell = MakeCell<StoreCellObject>();
			cell.Init(row);
			Engine.RunFrame();
			Show(cell);
			Console.WriteLine("Buy {0}:", row.strTitle);
			cell.BuyButtonClick();
			ShowScene();
		}
		Console.WriteLine("Buy {0} again with {1} stones:", rows[3].strTitle, DataManager.instance.m_nMagicStone);
		cell.BuyButtonClick();
		ShowScene();

		PackageProductData package = new PackageProductData { nPackageIndex = 1, nPrice = 5500, strPackageTitle = "Package_Starter", PackageProductInfo = new List<PackageProductInfo>
		{
			new PackageProductInfo { strComment = "Package_Item_MagicStone", eProductValue = 500 },
			new PackageProductInfo { strComment = "Package_Item_Gold", eProductValue = 100000 },
		} };
		StorePackageCellObject packageCell = MakeCell<StorePackageCellObject>();
		packageCell.Init(package);
		Show(packageCell);
		packageCell.BuyButtonClick();
		Console.WriteLine("Buy Package_Starter: checkout of {0}", Purchaser.Instance.m_CheckoutProduct);
		ShowScene();
		Console.WriteLine("The buyer leaves the checkout unpaid:");
		// The checkout answers unpaid through Purchaser.m_PurchaseDelegate, which clears the buy
		// flag and hides the indicator once StoreManager has set it.
		Purchaser.Instance.CloseCheckout();
		ShowScene();

		StorePowderAdCellObject adCell = MakeCell<StorePowderAdCellObject>();
		// This frame runs the ad cell's Start, before it is shown and clicked.
		Engine.RunFrame();
		Show(adCell);
		foreach (bool bFinished in new[] { true, false })
		{
			Console.WriteLine("Watch an ad, click again while it plays, then close it {0}:", bFinished ? "at its end" : "early");
			adCell.BuyButtonClick();
			// The second click comes while the first ad plays, when AdsManager.ShowAd refuses and
			// returns false.
			adCell.BuyButtonClick();
			ShowScene();
			// CloseAd clears the pending callback before calling it, so the next pass through the
			// loop can start a new ad.
			AdsManager.Instance.CloseAd(bFinished);
			Engine.RunFrame();
			Show(adCell);
			ShowScene();
		}
	}
}
