/*
 * Forwards purchases and restores to StoreService and reports each to the caller's callback as 1
 * for success or 2 for failure. A restore that lists the no-ads product also applies it.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class clIAPManager : MonoBehaviour
{
	public const string cPRODUCT_NOADS = "noads";

	// Results handed to the callbacks.
	private const int cRESULT_SUCCESS = 1;
	private const int cRESULT_FAILURE = 2;


	//--
	public void mPurchaseProduct(string aProductID, System.Action<int> aCallback)
	{
		StoreService.Purchase(aProductID, delegate(bool aPaid)
		{
			aCallback(aPaid ? cRESULT_SUCCESS : cRESULT_FAILURE);
		});
	}
	//--


	//--
	// The shop only reports a restore, so the entitlements found are applied here.
	public void mRestoreTransactions(System.Action<int> aCallback)
	{
		StoreService.Restore(delegate(string[] aProducts)
		{
			// A null product list counts as a failed restore, while an empty one succeeds with
			// nothing applied.
			if (aProducts == null)
			{
				aCallback(cRESULT_FAILURE);
				return;
			}

			if (System.Array.IndexOf(aProducts, cPRODUCT_NOADS) >= 0)
			{
				clGameRefs.pAdManager.mHideBanner();
				clGameRefs.pProfileManager.mSetNoAds();
				clGameRefs.pProfileManager.mSaveData();
				clNotificationCenter.PostNotification(this, "NTF_REMOVE_ADS_BUTTON");
			}

			aCallback(cRESULT_SUCCESS);
		});
	}
	//--
}
