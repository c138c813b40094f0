/*
 * Android launcher activity that hosts the MAUI app, locked to portrait.
 */
using Android.App;
using Android.Content.PM;

namespace AgeCalc;

/// <summary>
/// The listed configuration changes are handled in place instead of restarting the activity.
/// </summary>
[Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density)]
public class MainActivity : MauiAppCompatActivity
{
}
