/*
 * A store cell that grants one magic powder for watching an ad and keeps the player's powder count
 * on screen. Awake sets fixed texts and the starting count. LateUpdate redraws the count only when
 * DataManager's value differs from the last value shown. BuyButtonClick asks AdsManager to show an
 * ad, and OnAdsShowResultCallBack grants the powder or reports failure. DataManager.AdPlayFlag
 * stays raised from a successful ShowAd call until that callback runs.
 */
using UnityEngine;
using System.Text;
using DefineStruct;

public class StorePowderAdCellObject : UIReuseScrollViewCell
{
    public StoreInfo m_StoreData;

    public UILabel PriceLabel;
    public UILabel TextLabel;
    public UILabel ProductLabel;
    public UISprite ProductSprite;
    public UISprite BackgroundSprite;
    public UISprite ProductBackgroundSprite;
    public UISprite BonusSprite;
    public UILabel BonusPercentLabel;
    public UILabel PowderCountLabel;

    private int LastWaveRefresh = 0;

    private int Gold = 0;
    /// <summary>
    /// Last powder count written to PowderCountLabel. LateUpdate compares against it to detect a
    /// change.
    /// </summary>
    private int PowderBackupCount = 0;
    private StringBuilder sb;

    private string Korean = "₩1,000";

    /// <summary>
    /// All texts are fixed because this cell does not depend on a StoreInfo record, so setup
    /// happens here and not in Init.
    /// </summary>
    private void Awake()
    {
        sb = new StringBuilder();

        HDTextLanguage.TextManager.instance.SetFont(PriceLabel);
        HDTextLanguage.TextManager.instance.SetFont(TextLabel);
        HDTextLanguage.TextManager.instance.SetFont(ProductLabel);
        HDTextLanguage.TextManager.instance.SetFont(BonusPercentLabel);
        HDTextLanguage.TextManager.instance.SetFont(PowderCountLabel);

        ProductLabel.text = HDTextLanguage.TextManager.instance.GetText("MenuName06");
        // The format argument 1 matches the single powder that the ad callback grants.
        TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("PowderAdAfteGetText"), 1);
        PriceLabel.text = HDTextLanguage.TextManager.instance.GetText("NextButton_RightNowRevivalText2");
        PowderCountLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("PowderCountText"), DataManager.instance.m_nMagicPowder);
        PowderBackupCount = DataManager.instance.m_nMagicPowder;
    }

    public void Init()
    {
    }

    /// <summary>
    /// Runs every frame but formats the text only when the count has changed. This also picks up
    /// changes made elsewhere, including the ad reward.
    /// </summary>
    void LateUpdate()
    {
        if (PowderBackupCount != DataManager.instance.m_nMagicPowder)
        {
            PowderBackupCount = DataManager.instance.m_nMagicPowder;
            PowderCountLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("PowderCountText"), DataManager.instance.m_nMagicPowder);
        }
    }

    public override void UpdateData(IReuseCellData CellData)
    {

    }

    public void PurchaseDelegator(Purchaser.IAPProduct product, bool succeed)
    {
    }

    public void BuyButtonClick()
    {
        HDSound.SoundManager.instance.SoundPlay(HDSound.eSound.ButtonClick);

        // ShowAd reports whether an ad could be started. The callback is passed along and receives
        // whether the ad finished.
        bool isAvailable = AdsManager.Instance.ShowAd(AdsManager.ADProducts.DontCare, OnAdsShowResultCallBack);

        if (!isAvailable)
        {
            HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("ADImpossible"),DefineEnum.PopupAddType.Overlap);
        }
        else
        {
            // The flag is raised only when an ad actually starts. The callback clears it whether
            // or not the ad finished.
            DataManager.instance.AdPlayFlag = true;
        }
    }

    private void OnAdsShowResultCallBack(bool finished)
    {
        if (finished)
        {
            // Grants one powder. The count label updates on the next LateUpdate because the stored
            // count no longer matches PowderBackupCount.
            DataManager.instance.AddMagicPowder(1, false);
        }
        else
        {
            HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("ADFail"), DefineEnum.PopupAddType.Overlap);
        }

        DataManager.instance.AdPlayFlag = false;
    }
}
