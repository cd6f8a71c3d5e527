/*
 * Shows a package deal in the store list and starts its real-money purchase. Init picks the layout
 * from nPackageIndex % 3. Remainders 0 and 2 use the right-hand panel and remainder 1 uses the
 * left, each with its own background and title sprite, while nPackageIndex / 3 picks the product
 * art. The price is looked up for IAP product 6 + nPackageIndex, the same value BuyButtonClick
 * buys, so the price shown and the product charged agree. The purchase result is handled through
 * the delegate that StoreManager installs, not in this cell.
 */
using UnityEngine;
using System.Text;
using DefineStruct;

public class StorePackageCellObject : UIReuseScrollViewCell
{
    /// <summary>
    /// Package record set by Init. BuyButtonClick reads its nPackageIndex, so Init must run first.
    /// </summary>
    public PackageProductData m_StoreData;

    public UISprite BackgroundSprite;

    public GameObject PackageLeftObject;
    public UILabel PackageLeftTitleLabel;
    public UISprite PackageLeftTitleSprite;
    public UISprite PackageLeftProductSprite;
    public UILabel[] PackageLeftProductTitleLabels;
    public UILabel[] PackageLeftProductCountLabels;
    public UILabel PackageLeftPriceLabel;

    public GameObject PackageRightObject;
    public UILabel PackageRightTitleLabel;
    public UISprite PackageRightTitleSprite;
    public UISprite PackageRightProductSprite;
    public UILabel[] PackageRightProductTitleLabels;
    public UILabel[] PackageRightProductCountLabels;
    public UILabel PackageRightPriceLabel;

    private int LastWaveRefresh = 0;

    private int Gold = 0;
    private StringBuilder sb;

    private string Korean = "₩1,000";

    /// <summary>
    /// Sets the language font on every label of both panels, looping each label array by its own
    /// length so that panels of any size are covered.
    /// </summary>
    private void Awake()
    {
        sb = new StringBuilder();

        HDTextLanguage.TextManager.instance.SetFont(PackageLeftTitleLabel);

        for (int i = 0; i < PackageLeftProductTitleLabels.Length; i++)
        {
            HDTextLanguage.TextManager.instance.SetFont(PackageLeftProductTitleLabels[i]);
        }
        for (int i = 0; i < PackageLeftProductCountLabels.Length; i++)
        {
            HDTextLanguage.TextManager.instance.SetFont(PackageLeftProductCountLabels[i]);
        }
        HDTextLanguage.TextManager.instance.SetFont(PackageLeftPriceLabel);

        HDTextLanguage.TextManager.instance.SetFont(PackageRightTitleLabel);
        for (int i = 0; i < PackageRightProductTitleLabels.Length; i++)
        {
            HDTextLanguage.TextManager.instance.SetFont(PackageRightProductTitleLabels[i]);
        }
        for (int i = 0; i < PackageRightProductCountLabels.Length; i++)
        {
            HDTextLanguage.TextManager.instance.SetFont(PackageRightProductCountLabels[i]);
        }
        HDTextLanguage.TextManager.instance.SetFont(PackageRightPriceLabel);
    }

    /// <summary>
    /// Fills the one panel that this package uses and hides the other. Both panels hold the same
    /// widget kinds, so the three remainder cases differ only in the panel used and the sprite
    /// names.
    /// </summary>
    public void Init(PackageProductData info)
    {
        m_StoreData = info;
        
        // Product art changes every three packages. Index 4 gives 4 / 3 = 1, so the sprite is
        // "ui_newpackage_5", and indices 0 to 2 share "ui_newpackage_4". Both panels get the art
        // because only one of them will be shown.
        PackageLeftProductSprite.spriteName = "ui_newpackage_" + (m_StoreData.nPackageIndex / 3 + 4);
        PackageRightProductSprite.spriteName = "ui_newpackage_" + (m_StoreData.nPackageIndex / 3 + 4);

        // Index 4 gives 4 % 3 = 1, so it uses the left panel with background "ui_newpackage_2" and
        // title "ui_newpackage_9".
        switch (m_StoreData.nPackageIndex % 3)
        {
            case 0:
                PackageRightObject.SetActive(true);
                PackageLeftObject.SetActive(false);
                BackgroundSprite.spriteName = "ui_newpackage_1";
                PackageRightTitleSprite.spriteName = "ui_newpackage_8";
                PackageRightTitleLabel.text = HDTextLanguage.TextManager.instance.GetText(m_StoreData.strPackageTitle);
                // The loop runs over the package's product count and indexes the label arrays, so
                // each panel needs at least as many labels as the largest package has products.
                for (int i = 0; i < m_StoreData.PackageProductInfo.Count; i++)
                {
                    PackageRightProductTitleLabels[i].text = HDTextLanguage.TextManager.instance.GetText(m_StoreData.PackageProductInfo[i].strComment);
                    // Packages 9 and 10 show no count text beside their product lines.
                    if (m_StoreData.nPackageIndex == 9 || m_StoreData.nPackageIndex == 10)
                    {
                        PackageRightProductCountLabels[i].text = string.Empty;
                    }
                    else
                    {
                        // Count text is "+" followed by the product's eProductValue.
                        PackageRightProductCountLabels[i].text = "+" + m_StoreData.PackageProductInfo[i].eProductValue;
                    }
                }
                if (Purchaser.Instance.IsInitialized())
                {
                    // IAP products are offset by 6 from the package index, so package 0 is priced
                    // as product value 6. BuyButtonClick uses the same offset.
                    PackageRightPriceLabel.text = Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)(6 + m_StoreData.nPackageIndex));
                }
                else
                {
                    // Fallback when the store is not ready: the table price followed directly by
                    // the localized money word.
                    PackageRightPriceLabel.text = m_StoreData.nPrice + HDTextLanguage.TextManager.instance.GetText("Common_Money");
                }
                break;
            case 1:
                PackageRightObject.SetActive(false);
                PackageLeftObject.SetActive(true);
                BackgroundSprite.spriteName = "ui_newpackage_2";
                PackageLeftTitleSprite.spriteName = "ui_newpackage_9";
                PackageLeftTitleLabel.text = HDTextLanguage.TextManager.instance.GetText(m_StoreData.strPackageTitle);
                for (int i = 0; i < m_StoreData.PackageProductInfo.Count; i++)
                {
                    PackageLeftProductTitleLabels[i].text = HDTextLanguage.TextManager.instance.GetText(m_StoreData.PackageProductInfo[i].strComment);
                    if (m_StoreData.nPackageIndex == 9 || m_StoreData.nPackageIndex == 10)
                    {
                        PackageLeftProductCountLabels[i].text = string.Empty;
                    }
                    else
                    {
                        PackageLeftProductCountLabels[i].text = "+" + m_StoreData.PackageProductInfo[i].eProductValue;
                    }
                }
                if (Purchaser.Instance.IsInitialized())
                {
                    PackageLeftPriceLabel.text = Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)(6 + m_StoreData.nPackageIndex));
                }
                else
                {
                    PackageLeftPriceLabel.text = m_StoreData.nPrice + HDTextLanguage.TextManager.instance.GetText("Common_Money");
                }
                break;
            case 2:
                PackageRightObject.SetActive(true);
                PackageLeftObject.SetActive(false);
                BackgroundSprite.spriteName = "ui_newpackage_3";
                PackageRightTitleSprite.spriteName = "ui_newpackage_10";
                PackageRightTitleLabel.text = HDTextLanguage.TextManager.instance.GetText(m_StoreData.strPackageTitle);
                for (int i = 0; i < m_StoreData.PackageProductInfo.Count; i++)
                {
                    PackageRightProductTitleLabels[i].text = HDTextLanguage.TextManager.instance.GetText(m_StoreData.PackageProductInfo[i].strComment);
                    if (m_StoreData.nPackageIndex == 9 || m_StoreData.nPackageIndex == 10)
                    {
                        PackageRightProductCountLabels[i].text = string.Empty;
                    }
                    else
                    {
                        PackageRightProductCountLabels[i].text = "+" + m_StoreData.PackageProductInfo[i].eProductValue;
                    }
                }
                if (Purchaser.Instance.IsInitialized())
                {
                    PackageRightPriceLabel.text = Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)(6 + m_StoreData.nPackageIndex));
                }
                else
                {
                    PackageRightPriceLabel.text = m_StoreData.nPrice + HDTextLanguage.TextManager.instance.GetText("Common_Money");
                }
                break;
        }
    }
    /// <summary>
    /// Cell content comes from Init rather than from this override.
    /// </summary>
    public override void UpdateData(IReuseCellData CellData)
    {

    }

    /// <summary>
    /// Sets StoreManager's buy flag, shows the indicator and installs the purchase delegate before
    /// BuyProduct, so the result callback reaches StoreManager.
    /// </summary>
    public void BuyButtonClick()
    {
        HDSound.SoundManager.instance.SoundPlay(HDSound.eSound.ButtonClick);

        HDStore.StoreManager.instance.m_bNowBuyFlag = true;

        Indicator.instance.SetIndicator(true);

        HDStore.StoreManager.instance.SetPurchaseDelegate();
        Purchaser.Instance.BuyProduct((Purchaser.IAPProduct)(6 + m_StoreData.nPackageIndex));
    }
}
