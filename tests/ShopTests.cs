using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests : GameTest
{
	// progress of the missions that count an event (all missions are in slots from the start)
	internal static int mEventCount(int aEvent)
	{
		int lSum = 0;
		for (int i = clMissionSystem.missionClassScanStartIndex[aEvent]; i <= clMissionSystem.missionClassScanEndIndex[aEvent]; i++)
			lSum += clMissionSystem.missionSlots[i].executedAmount + clMissionSystem.missionSlots[i].missionDone;
		return lSum;
	}

	private static int mOwned()
	{
		int lOwned = 0;
		for (int i = 0; i < clGameDefs.cNUMBER_PRODUCTS; i++)
			lOwned += clGameRefs.pProfileManager.mGetShopPurchaseState(i) ? 1 : 0;
		return lOwned;
	}

	[Fact]
	public void ShopBrowsesUnlocksSelectsAndTheStoreAnswersUnpaid()
	{
		clProfileManager lProfile = clGameRefs.pProfileManager;
		lProfile.mAddShopTokens(150);
		int lEvents = mEventCount(4);

		mRun("tap NTF_BTN_SHOP", "wait 1");
		Assert.Equal(5, mMenu());
		clSwipeControl lSwipe = clSubShop.GetInstance().swipeControl;

		// 100 tokens buy a random cube (not 0, 1 or the question mark), selected at once, with its popup;
		// the unlock button, disabled under the finger, goes back to its own size
		Transform lUnlock = clSubShop.GetInstance().pUnlockRandomPivot.transform;
		Vector3 lScale = lUnlock.localScale;
		mRun("tap NTF_UNLOCK_BTN", "wait 1");
		Assert.Equal(lScale, lUnlock.localScale);
		int lCube = lProfile.mGetShopIndex();
		Assert.InRange(lCube, 2, 44);
		Assert.True(lProfile.mGetShopPurchaseState(lCube));
		Assert.Equal(50, lProfile.mGetShopTokens());
		Assert.Equal(lCube, lSwipe.GetActiveIndex());
		Assert.Contains("popup: 6 ", pHost.State());
		Assert.True(mEventCount(4) > lEvents);
		lEvents = mEventCount(4);
		mRun("wait 1", "tap NTF_POPUP_BUTTON", "wait 1");

		// 50 tokens: nothing more to unlock
		mRun("tap NTF_UNLOCK_BTN", "wait 1");
		Assert.Equal(50, lProfile.mGetShopTokens());
		Assert.Equal(2, mOwned());
		Assert.Equal(lEvents, mEventCount(4));

		// back to cube 0 (owned): settling there selects it; one to the right (cube 1, not owned) is shown only
		// (cube spacing 2.5 of the menu camera's 10 units over 1024 px: 256 px a cube)
		mRun("swipe " + (256 * lCube), "wait 1");
		Assert.Equal(0, lProfile.mGetShopIndex());
		mRun("swipe -256", "wait 1");
		Assert.Equal(1, lSwipe.GetActiveIndex());
		Assert.Equal(0f, lSwipe.blocks[1].transform.localPosition.x, 3);
		Assert.Equal(0, lProfile.mGetShopIndex());

		// back to the new cube: selected, and a tap on the middle cube keeps it
		mRun("swipe " + (-256 * (lCube - 1)), "wait 1", "tap NTF_BLOCK_ITEM_TOUCH", "wait 1");
		Assert.Equal(lCube, lSwipe.GetActiveIndex());
		Assert.Equal(lCube, lProfile.mGetShopIndex());

		// remove ads: the store answers unpaid, the failure popup shows, the ads stay; offline: the error popup
		mRun("tap NTF_BTN_NO_ADS", "wait 1");
		Assert.Contains("store: purchase noads unpaid", pOut.ToString());
		Assert.Contains("popup: 0 | error | transaction failed", pHost.State());
		Assert.False(lProfile.mGetNoAds());
		Assert.Contains("banner: shown", pHost.State());
		mRun("tap NTF_POPUP_BUTTON", "wait 1", "online off", "tap NTF_BTN_NO_ADS", "wait 1");
		Assert.Contains("popup: 0 | error | please try again later", pHost.State());
		mRun("tap NTF_POPUP_BUTTON", "wait 1", "online on");

		// back to the main menu; the next run plays the selected cube
		mRun("tap NTF_BACK_BTN_PRESSED", "wait 1");
		Assert.Equal(0, mMenu());
		mRun("tap NTF_BTN_PLAY", "wait 1", "tap NTF_GO_GAME_BTN", "wait 1");
		clPlayer lPlayer = GameObject.Find("Player").GetComponent<clPlayer>();
		Assert.Contains("matPlayer_" + lCube.ToString("00"), lPlayer.pMesh.GetComponent<MeshRenderer>().sharedMaterial.name);
	}

	[Fact]
	public void RandomUnlockDrawsUnownedCubesTwoToFortyFourOnlyAndHidesWhenNoneLeft()
	{
		clProfileManager lProfile = clGameRefs.pProfileManager;
		clProfileManagerDefs.stShop lShop = lProfile.mGetShopData();
		for (int i = 2; i <= 44; i++)
			lShop.pProduct[i] = (i != 17);
		lProfile.mSetShopData(lShop);

		Assert.True(lProfile.mGetProductsAvailableForPurchase());
		Assert.Equal(17, lProfile.mGetRandomProductForPurchase());

		// cube 1 (Facebook) and 45 (the question mark) are not in the pool
		lShop.pProduct[17] = true;
		Assert.False(lProfile.mGetProductsAvailableForPurchase());
		Assert.Equal(-1, lProfile.mGetRandomProductForPurchase());

		// the shop offers no unlock then, whatever the tokens
		lProfile.mAddShopTokens(100);
		mRun("tap NTF_BTN_SHOP", "wait 1");
		Assert.StartsWith("no button", mRun("tap NTF_UNLOCK_BTN"));
		Assert.Equal(100, lProfile.mGetShopTokens());
	}

	[Fact]
	public void NoAdsAppliesOnlyWhenPaidOrRestoredAndFound()
	{
		clProfileManager lProfile = clGameRefs.pProfileManager;
		int lResult = 0;
		mRun("tap NTF_BTN_SHOP", "wait 1");
		GameObject lNoAdsButton = clSubShop.GetInstance().NoAdsPivot;
		StoreService.Paid = true;

		// a restore that finds nothing succeeds and applies nothing; a purchase is only reported by the manager
		clGameRefs.pIAPManager.mRestoreTransactions(delegate(int aResult) { lResult = aResult; });
		Assert.Equal(1, lResult);
		clGameRefs.pIAPManager.mPurchaseProduct(clIAPManager.cPRODUCT_NOADS, delegate(int aResult) { lResult = aResult + 10; });
		Assert.Equal(11, lResult);
		Assert.False(lProfile.mGetNoAds());
		Assert.True(lNoAdsButton.activeSelf);

		// a restore that finds it applies it: no ads, saved, banner hidden, the shop's button gone
		clGameRefs.pIAPManager.mRestoreTransactions(delegate(int aResult) { lResult = aResult; });
		mRun("wait 1");
		lProfile.mLoadData();
		Assert.True(lProfile.mGetNoAds());
		Assert.Contains("banner: hidden", pHost.State());
		Assert.False(lNoAdsButton.activeSelf);

		// a paid purchase from the shop's button on a fresh profile applies it too
		System.IO.File.Delete(System.IO.Path.Combine(pData, "pm.dat"));
		mLaunch();
		StoreService.Paid = true;
		Assert.Contains("banner: shown", pHost.State());
		mRun("tap NTF_BTN_SHOP", "wait 1", "tap NTF_BTN_NO_ADS", "wait 1");
		Assert.True(clGameRefs.pProfileManager.mGetNoAds());
		Assert.Contains("banner: hidden", pHost.State());
		Assert.False(clSubShop.GetInstance().NoAdsPivot.activeSelf);
	}
}
