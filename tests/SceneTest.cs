using UnityEngine;
using Xunit;

// The game's managers and the stand-ins are singletons that every test shares.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in a new scene, with the store not ready and no checkout open.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Program.BuildScene();
		Purchaser.Instance.SetStoreForTest(null);
		Purchaser.Instance.m_CheckoutProduct = null;
	}

	protected static string LastPopupText()
	{
		return HDPopup.PopupManager.instance.m_PopupList[^1].GetComponent<UILabel>().text;
	}
}
