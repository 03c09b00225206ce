/*
 * Shows a promotion through a static Java helper class at most once per run, because
 * RequestTelbetorPromo bumps a static counter before calling Show.
 */
using UnityEngine;

public class TelbetorPromo
{
    static int showCount = 0;

    public static void RequestTelbetorPromo()
    {
        if (showCount != 0)
            return;

        showCount++;
        TelbetorPromotionAndroid.Show();
    }
}

class TelbetorPromotionAndroid
{
    public static void Show()
    {
        using (AndroidJavaClass helper = new AndroidJavaClass("com.telbetor.promotion.Unity3d.Unity3dHelper"))
        {
            helper.CallStatic("showPromotion");
        }
    }
}
