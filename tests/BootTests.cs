using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void LaunchReachesTheMainMenuAndASecondLaunchSeesTheSavedData()
	{
		Assert.Equal(0, mMenu());
		Assert.IsType<clSubMain>(clMenuManager.GetInstance().GetComponentInChildren<clSubMain>());
		Assert.Equal(0f, clScreenFader.pAlpha);

		clGameRefs.pProfileManager.mAddShopTokens(7);
		clGameRefs.pProfileManager.mSaveData();

		mLaunch();
		Assert.Equal(0, mMenu());
		Assert.Equal(7, clGameRefs.pProfileManager.mGetShopTokens());
	}
}
