/*
 * Shows one store item in a reusable scroll-view list and carries out its purchase. Init stores
 * the StoreInfo record and fills the price area in one of two ways: a localized store price from
 * Purchaser once it is initialized, or the table price followed by a currency word when it is not.
 * Magic-stone-priced items show the stone icon and amount instead. For some package types the
 * description is scaled by the world reached, which is derived from the last played wave.
 * BuyButtonClick either spends magic stones and calls GiveProduct directly, or arms StoreManager's
 * purchase delegate and hands a real-money purchase to Purchaser.
 */
using UnityEngine;
using System.Text;
using DefineStruct;

public class StoreCellObject : UIReuseScrollViewCell
{
    /// <summary>
    /// Record set by Init and read later by BuyButtonClick and GiveProduct, so Init must run before
    /// the buy button can be used.
    /// </summary>
    public StoreInfo m_StoreData;

    public UILabel PriceLabel;
    public UILabel TextLabel;
    public UILabel ProductLabel;
    public UISprite ProductSprite;
    public UISprite BackgroundSprite;
    public UISprite ProductBackgroundSprite;
    public UISprite BonusSprite;
    public UILabel BonusPercentLabel;
    public GameObject CashIcon;
    public UILabel CashLabel;
    public UILabel CashValueLabel;

    private int LastWaveRefresh = 0;

    private int Gold = 0;
    private StringBuilder sb;

    private string Korean = "₩1,000";

    /// <summary>
    /// Runs once when the cell object is created, ahead of any Init call. It applies the language
    /// font to each label and sets CashLabel's caption here because that caption does not depend on
    /// the item.
    /// </summary>
    private void Awake()
    {
        sb = new StringBuilder();

        HDTextLanguage.TextManager.instance.SetFont(PriceLabel);
        HDTextLanguage.TextManager.instance.SetFont(TextLabel);
        HDTextLanguage.TextManager.instance.SetFont(ProductLabel);
        HDTextLanguage.TextManager.instance.SetFont(BonusPercentLabel);
        HDTextLanguage.TextManager.instance.SetFont(CashLabel);
        CashLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_MagicStone");
        HDTextLanguage.TextManager.instance.SetFont(CashValueLabel);
    }

    /// <summary>
    /// Fills every visible part of the cell from one StoreInfo record. The cash icon and caption
    /// start hidden and are turned on only for Cash-priced items.
    /// </summary>
    public void Init(StoreInfo info)
    {
        m_StoreData = info;
        ProductLabel.text = HDTextLanguage.TextManager.instance.GetText(m_StoreData.strTitle);

        CashIcon.SetActive(false);
        CashLabel.gameObject.SetActive(false);

        // The localized store string can only be read after Purchaser has initialized, so each
        // price type is handled twice: once with the store price and once with the table fallback.
        if (Purchaser.Instance.IsInitialized())
        {
            switch (m_StoreData.eStorePriceType)
            {
                case DefineEnum.StorePriceType.Money:
                    BackgroundSprite.spriteName = "ui_store_26";
                    // Items with nIndex 6 and 7 map to two fixed package products. Every other
                    // Money item casts nNumber to an IAPProduct, so nNumber must follow that
                    // enum's order. BuyButtonClick repeats this mapping, so the price shown
                    // belongs to the product that is bought.
                    if (m_StoreData.nIndex == 6)
                    {
                        PriceLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_BUFF01);
                    }
                    else if (m_StoreData.nIndex == 7)
                    {
                        PriceLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_BUFF02);
                    }
                    else
                    {
                        PriceLabel.text = Purchaser.Instance.GetLocalizePrice(
                            (Purchaser.IAPProduct)m_StoreData.nNumber);
                    }
                    CashValueLabel.gameObject.SetActive(false);
                    break;
                case DefineEnum.StorePriceType.Cash:
                    // Adding string.Empty turns the number into text, so an nPrice of 300 is shown
                    // as "300".
                    CashValueLabel.text = m_StoreData.nPrice + string.Empty;
                    PriceLabel.gameObject.SetActive(false);
                    CashIcon.SetActive(true);
                    CashLabel.gameObject.SetActive(true);
                    break;
                // Powder-priced items leave the price widgets as they are.
                case DefineEnum.StorePriceType.Powder:
                    break;
            }
        }
        else
        {
            switch (m_StoreData.eStorePriceType)
            {
                case DefineEnum.StorePriceType.Money:
                    BackgroundSprite.spriteName = "ui_store_26";
                    // Fallback text is the raw table number joined directly to the localized money
                    // word, with no separator between them.
                    PriceLabel.text = m_StoreData.nPrice + HDTextLanguage.TextManager.instance.GetText("Common_Money");
                    CashValueLabel.gameObject.SetActive(false);
                    break;
                case DefineEnum.StorePriceType.Cash:
                    CashValueLabel.text = m_StoreData.nPrice + string.Empty;
                    PriceLabel.gameObject.SetActive(false);
                    CashIcon.SetActive(true);
                    CashLabel.gameObject.SetActive(true);
                    break;
                case DefineEnum.StorePriceType.Powder:
                    break;
            }
        }

        // Only Cash menu items change the product sprite; the other menu types keep whatever
        // sprite the cell already has.
        switch (info.eStoreMenuType)
        {
            case DefineEnum.StoreMenuType.Cash:
                // Sprite names are one-based, so an nNumber of 0 gives "ui_cash_1".
                ProductSprite.spriteName = "ui_cash_" + (info.nNumber + 1);
                break;
            case DefineEnum.StoreMenuType.Powder:
                break;
            case DefineEnum.StoreMenuType.Package:
                break;
        }

        switch (m_StoreData.ePackageProductType)
        {
            case DefineEnum.PackageProductType.EquipmentMaterialGamble:
                // The world count is ceil(lastWave / WorldGap). With a WorldGap of 50, wave 120
                // gives ceil(2.4) = 3, and the text receives the range 30 to 150. Wave 0 gives 0
                // for both numbers. GiveProduct passes the same two numbers to the gamble popup.
                int nWorldCount = Mathf.CeilToInt((float)DataManager.instance.m_nLastPlayWave / CommonHeader.WorldGap);
                TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(m_StoreData.strComment), nWorldCount * 10, nWorldCount * 50);
                break;
            case DefineEnum.PackageProductType.BossTicket:
                // nWorldIndex is the world count plus one, so nWorldIndex - 2 is the world count
                // minus one, which is the boss table entry being read. The text shows twice that
                // boss's ticket need. GiveProduct repeats this formula, so the amount shown equals
                // the amount granted.
                int nWorldIndex = Mathf.CeilToInt((float)DataManager.instance.m_nLastPlayWave / CommonHeader.WorldGap) + 1;
                int AddValue = DataManager.instance.vWorldBossMonsterInfo[nWorldIndex - 2].nNeedTicketValue * 2;
                TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(m_StoreData.strComment), AddValue);
                break;
            case DefineEnum.PackageProductType.GoldGamble:
                // The displayed gold is the world count times StoreDefaultBuyGold. GiveProduct
                // recomputes this value into a local variable instead of reading this field.
                Gold = Mathf.CeilToInt((float)DataManager.instance.m_nLastPlayWave / CommonHeader.WorldGap) * CommonHeader.StoreDefaultBuyGold;
                TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(m_StoreData.strComment), Gold);
                break;
            default:
                // All other package types use the comment key as plain, unformatted text.
                TextLabel.text = HDTextLanguage.TextManager.instance.GetText(m_StoreData.strComment);
                break;
        }
    }
    /// <summary>
    /// Cell content comes from Init rather than from this override.
    /// </summary>
    public override void UpdateData(IReuseCellData CellData)
    {

    }

    public void PurchaseDelegator(Purchaser.IAPProduct product, bool succeed)
    {

    }

    /// <summary>
    /// Only Cash and Money prices lead to a purchase. Any other price type just plays the click
    /// sound.
    /// </summary>
    public void BuyButtonClick()
    {
        HDSound.SoundManager.instance.SoundPlay(HDSound.eSound.ButtonClick);
        switch (m_StoreData.eStorePriceType)
        {
            case DefineEnum.StorePriceType.Cash:
                // The balance is checked first and the stones are deducted before GiveProduct
                // runs, so the reward is granted only after payment is taken. A short balance only
                // shows a toast.
                if (DataManager.instance.m_nMagicStone >= m_StoreData.nPrice)
                {
                    DataManager.instance.UseMagicStone(m_StoreData.nPrice);
                    CashIcon.SetActive(true);
                    GiveProduct();

                    HDSound.SoundManager.instance.SoundPlay(HDSound.eSound.StageMissionGet);
                }
                else
                {
                    HDPopup.PopupManager.instance.CreateToast(HDTextLanguage.TextManager.instance.GetText("MagicStoneLack"));
                }
                break;

            case DefineEnum.StorePriceType.Money:
                // Returns before the indicator is switched on, so an unavailable store leaves no
                // busy indicator on screen.
                if (!Purchaser.Instance.IsInitialized())
                {
                    HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Popup_StorePurchasingUnavailableText"), DefineEnum.PopupAddType.Overlap);
                    return;
                }

                // The indicator, StoreManager's buy flag and its purchase delegate are all set
                // before BuyProduct starts. GiveProduct is not called on this path; the result is
                // handled through the delegate that StoreManager installs.
                Indicator.instance.SetIndicator(true);

                HDStore.StoreManager.instance.m_bNowBuyFlag = true;
                HDStore.StoreManager.instance.SetPurchaseDelegate();
                // Same nIndex-to-product mapping as Init, so the product charged matches the price
                // that was displayed.
                if (m_StoreData.nIndex == 6)
                {
                    Purchaser.Instance.BuyProduct(Purchaser.IAPProduct.PACKAGE_BUFF01);
                }
                else if (m_StoreData.nIndex == 7)
                {
                    Purchaser.Instance.BuyProduct(Purchaser.IAPProduct.PACKAGE_BUFF02);
                }
                else
                {
                    Purchaser.Instance.BuyProduct((Purchaser.IAPProduct)m_StoreData.nNumber);
                }
                break;
        }
    }

    private void OnAdsShowResultCallBack(bool finished)
    {
        if (finished)
        {

        }
    }

    /// <summary>
    /// Grants the reward for a completed Cash purchase, chosen by ePackageProductType. Most cases
    /// show the "Common_BuySuccess" popup and pass nRewardValue to a DataManager method. The gamble
    /// types open a popup and hand it the range instead. Types without a case grant nothing.
    /// </summary>
    private void GiveProduct()
    {
        switch (m_StoreData.ePackageProductType)
        {
            case DefineEnum.PackageProductType.Gold:
                HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Common_BuySuccess"), DefineEnum.PopupAddType.Overlap);
                DataManager.instance.StoreAndAchievAddGold(m_StoreData.nRewardValue);
                break;
            case DefineEnum.PackageProductType.MagicStone:
                HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Common_BuySuccess"), DefineEnum.PopupAddType.Overlap);
                DataManager.instance.AddMagicStone(m_StoreData.nRewardValue, true);
                break;
            case DefineEnum.PackageProductType.EquipWeapon:
                HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Common_BuySuccess"), DefineEnum.PopupAddType.Overlap);
                // Across these four cases, the first argument of AddDropItem runs from 0 to 3 and
                // picks the equipment kind.
                DataManager.instance.AddDropItem(0, m_StoreData.nRewardValue);//무기
                break;
            case DefineEnum.PackageProductType.EquipArmor:
                {
                    HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Common_BuySuccess"), DefineEnum.PopupAddType.Overlap);
                    DataManager.instance.AddDropItem(1, m_StoreData.nRewardValue);//갑옷
                }
                break;
            case DefineEnum.PackageProductType.EquipShield:
                {
                    HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Common_BuySuccess"), DefineEnum.PopupAddType.Overlap);
                    DataManager.instance.AddDropItem(2, m_StoreData.nRewardValue);//방패
                }
                break;
            case DefineEnum.PackageProductType.EquipHelmet:
                {
                    HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Common_BuySuccess"), DefineEnum.PopupAddType.Overlap);
                    DataManager.instance.AddDropItem(3, m_StoreData.nRewardValue);//투구
                }
                break;
            case DefineEnum.PackageProductType.GameSpeedBuff:
                HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Common_BuySuccess"), DefineEnum.PopupAddType.Overlap);
                // Each buff case passes nRewardValue as the amount and false as the third
                // argument, differing only in the buff type.
                DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.GameSpeed, m_StoreData.nRewardValue, false);
                break;
            case DefineEnum.PackageProductType.GoldBuff:
                HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Common_BuySuccess"), DefineEnum.PopupAddType.Overlap);
                DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.Gold, m_StoreData.nRewardValue, false);
                break;
            case DefineEnum.PackageProductType.AutoFairyAttackBuff:
                HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Common_BuySuccess"), DefineEnum.PopupAddType.Overlap);
                DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.AutoSword, m_StoreData.nRewardValue, false);
                break;
            case DefineEnum.PackageProductType.AutoFairyHealBuff:
                HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Common_BuySuccess"), DefineEnum.PopupAddType.Overlap);
                DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.AutoHeal, m_StoreData.nRewardValue, false);
                break;
            case DefineEnum.PackageProductType.AttackFairy:
                HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Common_BuySuccess"), DefineEnum.PopupAddType.Overlap);
                // Fairy cases pass the fairy type and nRewardValue to FairyBuy.
                DataManager.instance.FairyBuy(DefineEnum.FairyType.Attaker, m_StoreData.nRewardValue);
                break;
            case DefineEnum.PackageProductType.HealFairy:
                HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Common_BuySuccess"), DefineEnum.PopupAddType.Overlap);
                DataManager.instance.FairyBuy(DefineEnum.FairyType.Healer, m_StoreData.nRewardValue);
                break;
            case DefineEnum.PackageProductType.BossTicket:
                // Same formula as Init, so the ticket count in this popup equals the count shown
                // in the cell text.
                int nWorldIndex = Mathf.CeilToInt((float)DataManager.instance.m_nLastPlayWave / CommonHeader.WorldGap) + 1;
                int AddValue = DataManager.instance.vWorldBossMonsterInfo[nWorldIndex - 2].nNeedTicketValue * 2;
                HDPopup.PopupManager.instance.CreateTextPopup(string.Format(HDTextLanguage.TextManager.instance.GetText("BuyTicketText"), AddValue), DefineEnum.PopupAddType.Overlap);
                DataManager.instance.AddTicket(AddValue, true);
                break;
            case DefineEnum.PackageProductType.RuneGamble:
                // The rune popup is created and then told to gamble at once. Any reward comes from
                // RuneBuyPopup, not from this method.
                GameObject RuneGambleObj = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.RuneBuyPopup, DefineEnum.PopupAddType.Overlap);
                RuneGambleObj.GetComponent<RuneBuyPopup>().GambleMaterial(false);
                break;
            case DefineEnum.PackageProductType.EmergencyEscapeTicket:
                HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Common_BuySuccess"), DefineEnum.PopupAddType.Overlap);
                // The escape ticket amount is fixed at 10 rather than taken from nRewardValue, and
                // a refresh follows the add.
                DataManager.instance.AddEmergencyEscapeTicket(10);
                DataManager.instance.EmergencyEscapeRefesh();
                break;
            case DefineEnum.PackageProductType.EquipmentMaterialGamble:
                GameObject EquipmentMaterialGambleObj = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.EquipmentMaterialPopup, DefineEnum.PopupAddType.Overlap);

                // Range bounds are the world count times 10 and times 50, the same numbers Init
                // formats into the text.
                int nWorldCount = Mathf.CeilToInt((float)DataManager.instance.m_nLastPlayWave / CommonHeader.WorldGap);
                EquipmentMaterialGambleObj.GetComponent<EquipmentMaterialPopup>().GambleMaterial(nWorldCount * 10, nWorldCount * 50);
                break;
            case DefineEnum.PackageProductType.GoldGamble:
                // Same value Init stores in Gold, recomputed from the current wave at purchase
                // time.
                int nGambleGold = Mathf.CeilToInt((float)DataManager.instance.m_nLastPlayWave / CommonHeader.WorldGap) * CommonHeader.StoreDefaultBuyGold;
                GameObject GoldGambleObj = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.GoldBuyPopup, DefineEnum.PopupAddType.Overlap);
                GoldGambleObj.GetComponent<GoldBuyPopup>().GambleSetting(nGambleGold);
                break;
        }
    }
}
