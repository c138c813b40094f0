/*
 * Checks two input rules: the start-date entry accepts only real dates typed as day/month/year,
 * and the result's unit words turn singular when a value is one.
 */
using AgeCalc.Controls;
using Microsoft.Maui.Controls;
using Xunit;

namespace AgeCalc.Tests;

public class RuleTests : AppStart
{
    [Fact]
    public void DateValidationTakesOnlyRealDatesInDayMonthYear()
    {
        var entry = Find<Entry>("entryStartDate");
        var validation = Find<DateValidationBehavior>("entryStartDateValidation");

        entry.Text = "15/08/1990";
        Assert.True(validation.IsValid);
        // A valid typed date also moves the birth date picker to it.
        Assert.Equal(new DateTime(1990, 8, 15), Find<DatePicker>("datePicker").Date);

        entry.Text = "1990-08-15";
        Assert.False(validation.IsValid);
        entry.Text = "31/02/2020";
        // Wrong field order and an impossible day are both rejected.
        Assert.False(validation.IsValid);

        Assert.True(Phone.Tap("btnShow"));
        Assert.IsType<MainPage>(Phone.Page);
        // The invalid entry keeps the main page and raises a single error alert.
        Assert.StartsWith("Alert Error: Invalid Birth/Anniversary Date", Assert.Single(Phone.Shown));
    }

    [Fact]
    public void ResultWordsAreSingularForOne()
    {
        // Each unit, from years down to minutes, differs by exactly one.
        PickWithTime("15/08/1990", "08:30", "16/09/1991", "09:31");
        Assert.True(Phone.Tap("btnShow"));

        Assert.Equal(["1", "Year", "1", "Month", "1", "Day", "1", "Hour", "1", "Minute"],
            Texts("lblAgeYear", "lblAgeYearText", "lblAgeMonth", "lblAgeMonthText", "lblAgeDays", "lblAgeDaysText",
                "lblAgeHours", "lblAgeHoursText", "lblAgeMin", "lblAgeMinText"));
    }
}
