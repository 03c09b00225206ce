/*
 * Holds the player profile in memory and saves it as a binary file under the application save
 * path. The profile covers shop tokens, owned products, the selected product, the tutorial and ad
 * flags, the rating, the best score and the theme settings. Awake and mLoadData both reset to
 * defaults first. mLoadData then skips a leading version int and reads the fields in the same
 * order that mSaveData writes them. Setters change memory only until mSaveData runs. Previous
 * score, current score and the new-best flag are never written.
 */
using System;
using System.IO;
using UnityEngine;

public class clProfileManager : MonoBehaviour
{
	private const string cDATA_FILENAME = "pm.dat";
	private const int cDATA_VERSION = 1;

	// Products the random unlock may give: 0 is owned from the start, 1 is unlocked through Facebook only
	// and 45 is the shop's question-mark block (clSubShop.AddProducts: the skins are 0 thru 44).
	private const int cRANDOM_PRODUCT_FIRST = 2;
	private const int cRANDOM_PRODUCT_LAST = 44;


	//--
	private clProfileManagerDefs.stShop pShop;
	private bool pTutorial;
	private bool pNoAds;
	private int pRate;
	private int pScoreBest;
	private int pScorePrevious;
	private int pScoreCurrent;
	private bool pScoreNewBest;
	private clThemeManager.eThemeMode pThemeMode;
	private int pThemeIndex;
	//--


	//--
	private string mGetFilePath()
	{
		return clAuxFunctions.mGetApplicationSavePath() + cDATA_FILENAME;
	}
	//--


	//--
	private void mDefaults()
	{
		pShop = new clProfileManagerDefs.stShop();
		pShop.pTokens = 0;
		// The array length sets how many product flags mSaveData writes; only product 0 starts
		// owned.
		pShop.pProduct = new bool[clGameDefs.cNUMBER_PRODUCTS];
		pShop.pProduct[0] = true;
		pShop.pIndex = 0;

		pTutorial = true;
		pNoAds = false;
		pRate = 0;
		pScoreBest = 0;
		pScorePrevious = 0;
		pScoreCurrent = 0;
		pScoreNewBest = false;
		pThemeMode = clThemeManager.eThemeMode.REPEAT;
		pThemeIndex = 0;
	}
	//--


	//--
	public void mLoadData()
	{
		mDefaults();

		// On first run the defaults are written at once, so a file exists from then on.
		if (!File.Exists(mGetFilePath()))
		{
			mSaveData();
			return;
		}

		// If the file is short or unreadable, reading throws partway through. Fields read before
		// the failure keep their loaded values, the rest keep their defaults, and the file is not
		// rewritten.
		try
		{
			using (FileStream lStream = new FileStream(mGetFilePath(), FileMode.Open))
			using (BinaryReader lReader = new BinaryReader(lStream))
			{
				// The version int is read only to move past it; its value is not checked.
				lReader.ReadInt32();

				pTutorial = lReader.ReadBoolean();
				pShop.pTokens = lReader.ReadInt32();
				pShop.pIndex = lReader.ReadInt32();

				// The saved count may differ from the array length. Extra entries are still read
				// so the fields after them stay aligned, then dropped. Slots the file does not
				// cover keep their defaults.
				int lCount = lReader.ReadInt32();
				for (int i = 0; i < lCount; i++)
				{
					bool lOwned = lReader.ReadBoolean();
					if (i < pShop.pProduct.Length)
						pShop.pProduct[i] = lOwned;
				}

				pNoAds = lReader.ReadBoolean();
				pRate = lReader.ReadInt32();
				pScoreBest = lReader.ReadInt32();
				pThemeMode = (clThemeManager.eThemeMode)lReader.ReadInt32();
				pThemeIndex = lReader.ReadInt32();
			}
		}
		catch (Exception e)
		{
			Debug.Log("clProfileManager::mLoadData -> Exception: " + e.ToString());
		}
	}
	//--


	//--
	public void mSaveData()
	{
		try
		{
			// FileMode.Create truncates an existing file. Any change to this write order must be
			// mirrored in mLoadData.
			using (FileStream lStream = new FileStream(mGetFilePath(), FileMode.Create))
			using (BinaryWriter lWriter = new BinaryWriter(lStream))
			{
				lWriter.Write(cDATA_VERSION);

				lWriter.Write(pTutorial);
				lWriter.Write(pShop.pTokens);
				lWriter.Write(pShop.pIndex);

				lWriter.Write(pShop.pProduct.Length);
				for (int i = 0; i < pShop.pProduct.Length; i++)
				{
					lWriter.Write(pShop.pProduct[i]);
				}

				lWriter.Write(pNoAds);
				lWriter.Write(pRate);
				lWriter.Write(pScoreBest);
				lWriter.Write((int)pThemeMode);
				lWriter.Write(pThemeIndex);
			}
		}
		catch (Exception e)
		{
			Debug.Log("clProfileManager::mSaveData -> Exception: " + e.ToString());
		}
	}
	//--


	//--
	public clProfileManagerDefs.stShop mGetShopData()
	{
		// stShop is a struct, so the caller gets a copy of tokens and index. pProduct is an array,
		// though, so the copy shares it with the profile.
		return pShop;
	}

	public void mSetShopData(clProfileManagerDefs.stShop aShop)
	{
		pShop = aShop;
	}

	public int mGetShopIndex()
	{
		return pShop.pIndex;
	}

	public void mSetShopIndex(int aIndex)
	{
		pShop.pIndex = aIndex;
	}

	public int mGetShopTokens()
	{
		return pShop.pTokens;
	}

	public void mAddShopTokens(int aTokens)
	{
		pShop.pTokens += aTokens;
	}

	public bool mGetShopPurchaseState(int aProductID)
	{
		return pShop.pProduct[aProductID];
	}
	//--


	//--
	public bool mGetProductsAvailableForPurchase()
	{
		// Only products 2 through 44 are checked; ownership outside that range does not count.
		for (int i = cRANDOM_PRODUCT_FIRST; i <= cRANDOM_PRODUCT_LAST; i++)
		{
			if (!pShop.pProduct[i])
				return true;
		}

		return false;
	}

	// A random product not owned yet from the random-unlock range, or -1 when every one is owned.
	public int mGetRandomProductForPurchase()
	{
		int lCount = 0;

		for (int i = cRANDOM_PRODUCT_FIRST; i <= cRANDOM_PRODUCT_LAST; i++)
		{
			if (!pShop.pProduct[i])
				lCount++;
		}

		if (lCount == 0)
			return -1;

		// Integer Random.Range excludes its upper bound, so lPick is 0 to lCount-1. The second
		// loop counts down through the unowned ids. For example, with unowned 3, 7 and 9 and lPick
		// 1, id 3 takes lPick to 0 and id 7 is returned.
		int lPick = UnityEngine.Random.Range(0, lCount);

		for (int i = cRANDOM_PRODUCT_FIRST; i <= cRANDOM_PRODUCT_LAST; i++)
		{
			if (!pShop.pProduct[i])
			{
				if (lPick == 0)
					return i;

				lPick--;
			}
		}

		return -1;
	}
	//--


	//--
	// Called once a run at game over; "previous" is the best score before this run.
	public void mSetScore(int aScore)
	{
		pScorePrevious = pScoreBest;
		pScoreCurrent = aScore;
		// A tie is not a new best: with best 120 and score 120, the flag stays false and the best
		// stays 120. Nothing is saved here.
		pScoreNewBest = aScore > pScoreBest;

		if (pScoreNewBest)
		{
			pScoreBest = aScore;
		}
	}

	public void mGetScore(ref int aPrevious, ref int aCurrent, ref int aBest, ref bool aNewBest)
	{
		aPrevious = pScorePrevious;
		aCurrent = pScoreCurrent;
		aBest = pScoreBest;
		aNewBest = pScoreNewBest;
	}

	public int mGetScoreBest()
	{
		return pScoreBest;
	}
	//--


	//--
	public bool mGetNoAds()
	{
		return pNoAds;
	}

	public void mSetNoAds()
	{
		// There is no setter to turn this back off.
		pNoAds = true;
	}

	public bool mGetTutorial()
	{
		return pTutorial;
	}

	public void mSetTutorial(bool aTutorial)
	{
		pTutorial = aTutorial;
	}

	public void mSetRate(int aRate)
	{
		pRate = aRate;
	}
	//--


	//--
	public clThemeManager.eThemeMode mGetThemeManagerMode()
	{
		return pThemeMode;
	}

	public void mSetThemeManagerMode(clThemeManager.eThemeMode aMode)
	{
		pThemeMode = aMode;
	}

	public int mGetThemeManagerThemeIndex()
	{
		return pThemeIndex;
	}

	public void mSetThemeManagerThemeIndex(int aIndex)
	{
		pThemeIndex = aIndex;
	}
	//--


	//--
	void Awake()
	{
		mDefaults();
	}
	//--
}
