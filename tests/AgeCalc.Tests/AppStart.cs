using System.Globalization;
using Microsoft.Maui.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AgeCalc.Tests;

// Starts the app from MauiProgram as the phone does; the tests then work it through the phone's touches.
public abstract class AppStart
{
    protected AppStart()
    {
        // Fixes the month names, AM/PM and decimal point that the result texts are compared
        // against.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Phone.Start(MauiProgram.CreateMauiApp());
    }

    protected static T Find<T>(string name) => Phone.Page.FindByName<T>(name);

    // The texts of the labels on the screen.
    protected static string[] Texts(params string[] names) => names.Select(name => (Phone.Find(name) as Label)?.Text ?? "").ToArray();

    protected static void Pick(string birth, string asOf)
    {
        // Asserted, so a false result from Set fails the test here.
        Assert.True(Phone.Set("datePicker", birth));
        Assert.True(Phone.Set("datePickerE", asOf));
    }

    protected static void PickWithTime(string birth, string birthTime, string asOf, string asOfTime)
    {
        // The switch goes on first, because the time pickers aren't found while it is off.
        Assert.True(Phone.Set("btnIncludeTime", "on"));
        Pick(birth, asOf);
        Assert.True(Phone.Set("timePicker", birthTime));
        Assert.True(Phone.Set("timePickerE", asOfTime));
    }
}
