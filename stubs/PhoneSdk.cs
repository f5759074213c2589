// Stand-in for the phone's ad and billing SDK, which runs only on the device. The rewarded video is
// always watched to the end; the billing answers unpaid unless a test sets it to paid.
using System;

namespace PhoneSdk
{
    public static class Ads
    {
        public static void ShowRewardedVideo(Action<string> onClosed)
        {
            onClosed("true");
        }
    }

    public static class Billing
    {
        private static bool paid;

        /// <summary>Only a test calls this.</summary>
        public static void SetPaidForTest(bool value)
        {
            paid = value;
        }

        public static bool Purchase(string productId)
        {
            return paid;
        }
    }
}
