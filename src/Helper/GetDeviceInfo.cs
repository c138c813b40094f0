/*
 * Static helpers that show an AdMob interstitial through the MTAdmob plugin and ask the current
 * application, if any, to quit.
 */
using Plugin.MauiMTAdmob;

namespace AgeCalc.Helper
{
    public static class GetDeviceInfo
    {
        public static void ShowInterstitialAd()
        {
            CrossMauiMTAdmob.Current.ShowInterstitial();
        }

        public static void ExitApp()
        {
            Application.Current?.Quit();
        }
    }
}
