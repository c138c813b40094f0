/*
 * Sets up the app by licensing Syncfusion and showing AppShell, then on start enables personalized
 * AdMob ads and preloads an interstitial ad.
 */
using Syncfusion.Licensing;

namespace AgeCalc;

public partial class App : Application
{
    public App()
    {
        InitializeComponent();
        // Registered before AppShell is built, so any Syncfusion controls its pages create already
        // have the license.
        SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
        MainPage = new AppShell();
    }
    protected override void OnStart()
    {
        Plugin.MauiMTAdmob.CrossMauiMTAdmob.Current.UserPersonalizedAds = true;
        Plugin.MauiMTAdmob.CrossMauiMTAdmob.Current.LoadInterstitial("YOUR_INTERSTITIAL_AD_UNIT_ID");
    }
}
