/*
 * Builds the MAUI app with App as its root page host, Syncfusion core controls and the MTAdmob ad
 * plugin.
 */
using Syncfusion.Maui.Core.Hosting;
using Plugin.MauiMTAdmob;
namespace AgeCalc;

public static class MauiProgram
{
	public static MauiApp CreateMauiApp()
	{
		var builder = MauiApp.CreateBuilder();
		builder
			.UseMauiApp<App>()
			.ConfigureSyncfusionCore()
			.UseMauiMTAdmob()
			.ConfigureFonts(fonts =>
			{
				// The second argument is the alias that XAML styles use as FontFamily.
				fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
				fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
			});

		return builder.Build();
	}
}
