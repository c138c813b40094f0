// Stand-in for the MTAdmob ad plug-in (not served here): there is no ad service, so no ad loads or shows.
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;

namespace Plugin.MauiMTAdmob
{
    public static class CrossMauiMTAdmob
    {
        public static MauiMTAdmob Current { get; } = new();
    }

    public sealed class MauiMTAdmob
    {
        public bool UserPersonalizedAds { get; set; }

        public void LoadInterstitial(string adUnitId) { }

        public void ShowInterstitial() { }
    }

    public static class MauiMTAdmobExtensions
    {
        public static MauiAppBuilder UseMauiMTAdmob(this MauiAppBuilder builder) => builder;
    }
}

namespace Plugin.MauiMTAdmob.Controls
{
    public class MTAdView : View
    {
        public string? AdsId { get; set; }
    }
}
