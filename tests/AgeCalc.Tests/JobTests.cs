using System.Globalization;
using AgeCalc;
using Microsoft.Maui.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AgeCalc.Tests;

// Each job as a user works it: the app started from MauiProgram as the phone starts it, then the phone's touches.
public class JobTests
{
    public JobTests()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Phone.Start(MauiProgram.CreateMauiApp());
    }

    static T Find<T>(string name) => Phone.Page.FindByName<T>(name);

    static string Text(string name) => Find<Label>(name).Text!;

    static void Pick(string birth, string asOf)
    {
        Assert.True(Phone.Set("datePicker", birth));
        Assert.True(Phone.Set("datePickerE", asOf));
    }

    [Fact]
    public void GetAgeShowsTheAgeAndTotals()
    {
        Pick("15/08/1990", "11/12/2026");
        Assert.True(Phone.Tap("btnShow"));

        Assert.IsType<ShowResult>(Phone.Page);
        Assert.Equal("15 Aug 1990", Text("lblStartDate"));
        Assert.Equal("11 Dec 2026", Text("lblEndDate"));
        Assert.Equal(["36", "Years", "3", "Months", "26", "Days"],
            new[] { "lblAgeYear", "lblAgeYearText", "lblAgeMonth", "lblAgeMonthText", "lblAgeDays", "lblAgeDaysText" }.Select(Text));
        Assert.Equal("13267.00 ", Text("lblDay"));
    }
}
