// Stand-in for Syncfusion's .NET MAUI chart, core hosting and licensing (not served here), written from the app's calls.
using System.Collections;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        internal static string? Key { get; private set; }

        // The key is kept, and none is valid here: the licence check stays in force and every chart shows the notice.
        public static void RegisterLicense(string licenseKey) => Key = licenseKey;
    }
}

namespace Syncfusion.Maui.Core.Hosting
{
    public static class AppHostBuilderExtensions
    {
        /// <summary>
        /// Returns the builder unchanged, unlike Syncfusion's, which registers its control
        /// handlers.
        /// </summary>
        public static MauiAppBuilder ConfigureSyncfusionCore(this MauiAppBuilder builder) => builder;
    }
}

namespace Syncfusion.Maui.Charts
{
    [ContentProperty("Series")]
    public class SfCartesianChart : View
    {
        public IList<ColumnSeries> Series { get; } = [];

        public override string? Display => "This chart is unlicensed: it needs a valid Syncfusion licence key."
            + string.Concat(Series.SelectMany(series => series.Points).Select(point => $"\n  {point.X}: {point.Y}"));
    }

    public class ColumnSeries
    {
        public IEnumerable? ItemsSource { get; set; }
        public string? XBindingPath { get; set; }
        public string? YBindingPath { get; set; }

        // Each item's X and Y, read through XBindingPath and YBindingPath.
        public IEnumerable<(object? X, object? Y)> Points => ItemsSource?.Cast<object>().Select(item => (Read(item, XBindingPath), Read(item, YBindingPath))) ?? [];

        static object? Read(object item, string? path) => item.GetType().GetProperty(path ?? "")?.GetValue(item);
    }
}
