using System;
using PhoneSdk;

public class PlatformUtil
{
    /// <summary>
    /// Shows a rewarded video and hands the ad's reply to onClosed: "true" when watched to the end.
    /// </summary>
    public static void QX_ShowVideo(Action<string> onClosed)
    {
        Ads.ShowRewardedVideo(onClosed);
    }
}
