/*
 * Drives the app's main journeys through Phone's typing, taps and back button, each test starting
 * from a freshly started app on the main page. A test picks dates as DD/MM/YYYY and taps a control
 * by name. It then reads the labels, list rows or chart points of the page that opens, or the
 * entries Phone.Shown records for the browser and mail composer. Phone is static, so the per-test
 * restart in AppStart and the disabled parallel runs keep one test's pages and Shown entries out
 * of another's.
 */
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Charts;
using Xunit;

namespace AgeCalc.Tests;

public class JobTests : AppStart
{
    [Fact]
    public void StartShowsMainPageOnToday()
    {
        var main = Assert.IsType<MainPage>(Phone.Page);
        Assert.Equal("Age Calculator", main.Title);
        Assert.Equal(DateTime.Today, Find<DatePicker>("datePicker").Date);
        Assert.Equal(DateTime.Today, Find<DatePicker>("datePickerE").Date);
        // Phone.Find searches only visible elements, so null here means the time pickers stay
        // hidden until the include-time switch is turned on.
        Assert.Null(Phone.Find("timePicker"));
        Assert.Null(Phone.Find("timePickerE"));
    }

    [Fact]
    public void GetAgeShowsTheAgeAndTotals()
    {
        // Trace: 15 Aug 1990 plus 36 years is 15 Aug 2026, plus 3 months is 15 Nov 2026, and 26
        // more days reach 11 Dec 2026.
        Pick("15/08/1990", "11/12/2026");
        Assert.True(Phone.Tap("btnShow"));

        Assert.IsType<ShowResult>(Phone.Page);
        Assert.Equal(["15 Aug 1990", "11 Dec 2026"], Texts("lblStartDate", "lblEndDate"));
        Assert.Equal(["36", "Years", "3", "Months", "26", "Days"],
            Texts("lblAgeYear", "lblAgeYearText", "lblAgeMonth", "lblAgeMonthText", "lblAgeDays", "lblAgeDaysText"));
        // The totals chain from the day count: 13267 days × 24 = 318408 hours, × 60 = 19104480
        // minutes, × 60 = 1146268800 seconds; each expected text ends in a space.
        Assert.Equal(["36 ", "13267.00 ", "318408.00 ", "19104480 ", "1146268800 "], Texts("lblYear", "lblDay", "lblHours", "lblMin", "lblsec"));

        // Month ends: the months count from the birth date itself, and a 29 February birthday falls on 28 February.
        foreach (var (birth, asOf, age) in new[] { ("31/01/2026", "30/03/2026", "0 1 30"), ("29/02/2000", "28/02/2001", "1 0 0") })
        {
            // Back returns to the main page so the next pair of dates can be picked there.
            Phone.Back();
            Pick(birth, asOf);
            Assert.True(Phone.Tap("btnShow"));
            Assert.Equal(age, string.Join(" ", Texts("lblAgeYear", "lblAgeMonth", "lblAgeDays")));
        }
    }

    [Fact]
    public void IncludeTimeShowsTheTimesAndTheHoursAndMinutesLeft()
    {
        // From 08:30 to 06:15 is 21 hours 45 minutes short of a whole day, so with times included
        // the days drop from 26 to 25.
        PickWithTime("15/08/1990", "08:30", "11/12/2026", "06:15");
        Assert.True(Phone.Tap("btnShow"));

        Assert.Equal(["08:30 AM", "06:15 AM"], Texts("lblStartDateTime", "lblEndDateTime"));
        Assert.Equal(["36", "3", "25", "21", "hours", "45", "Minutes"],
            Texts("lblAgeYear", "lblAgeMonth", "lblAgeDays", "lblAgeHours", "lblAgeHoursText", "lblAgeMin", "lblAgeMinText"));
    }

    [Fact]
    public void BirthAfterAsOfShowsTheErrorAndOpensNothing()
    {
        Pick("12/12/2026", "11/12/2026");
        // The birth date is one day after the as-of date, so the tap must keep the main page and
        // show the info overlay instead.
        Assert.True(Phone.Tap("btnShow"));

        Assert.IsType<MainPage>(Phone.Page);
        Assert.NotNull(Phone.Find("ctlInfo"));
        Assert.Equal(["Error", "DOB/anniversary date can not greater than today date."], Texts("lblInfoTitle", "lblInfoMessage"));
        Assert.True(Phone.Tap("btnInfoOk"));
        // Find skips hidden elements, so null shows that OK hid the overlay again.
        Assert.Null(Phone.Find("ctlInfo"));
    }

    [Fact]
    public void NextBirthdaysListEachAnniversaryWithItsWeekday()
    {
        Pick("15/08/1990", "11/12/2026");
        Assert.True(Phone.Tap("tapAdd"));

        // Row 0 is the birth date itself, so row 36 is the 36th birthday, in 2026.
        var rows = Assert.IsType<DetailView>(Phone.Page).FindByName<ListView>("lstDOB").ItemsSource!.Cast<NextDOB>().ToList();
        Assert.Equal(("15 Aug 1990", "Wednesday"), (rows[0].Date, rows[0].Day));
        Assert.Equal(("15 Aug 2026", "Saturday"), (rows[36].Date, rows[36].Day));
    }

    [Fact]
    public void WeekdaysCountTheBirthdaysOnEachDay()
    {
        Pick("15/08/1990", "11/12/2026");
        Assert.True(Phone.Tap("tapChart"));

        Assert.IsType<GraphView>(Phone.Page);
        // The seven weekday counts add up to 36, the total shown, and the chart's points must
        // carry the same counts in Monday-to-Sunday order.
        Assert.Equal(["5", "5", "5", "6", "5", "5", "5", "36"], Texts("lblMon", "lblTue", "lblWed", "lblThr", "lblFri", "lblSat", "lblSun", "lblTotal"));
        var points = Find<SfCartesianChart>("chart1").Series.Single().Points;
        Assert.Equal([("Monday", 5), ("Tuesday", 5), ("Wednesday", 5), ("Thursday", 6), ("Friday", 5), ("Saturday", 5), ("Sunday", 5)],
            points.Select(point => ((string)point.X!, (int)point.Y!)));

        Phone.Back();
        // A 29 February birth and an as-of date of 28 February 2001 give one counted birthday,
        // matching the exact one-year age in the test above.
        Pick("29/02/2000", "28/02/2001");
        Assert.True(Phone.Tap("tapChart"));
        Assert.Equal("1", Texts("lblTotal").Single());
    }

    [Fact]
    public void RateOpensTheStorePage()
    {
        Assert.True(Phone.Tap("tapLike"));

        // Shown holds exactly this one entry, so nothing else is shown alongside the browser.
        Assert.Equal(["Browser opens https://play.google.com/store/apps/details?id=com.example.agecalculator"], Phone.Shown);
    }

    [Fact]
    public void ShareComposesAMailWithTheStoreLink()
    {
        Assert.True(Phone.Tap("tapShare"));

        // The share mail has no recipient, so the To part is empty.
        Assert.Equal(["Mail composer: To: ; Subject: Nice App - Age Calculator; Body: Download App - https://play.google.com/store/apps/details?id=com.example.agecalculator"], Phone.Shown);
    }

    [Fact]
    public void FeedbackComposesAMailToTheFeedbackAddress()
    {
        Assert.True(Phone.Tap("tapEmail"));

        Assert.StartsWith("Mail composer: To: feedback@example.com; Subject: Age Calculator;", Assert.Single(Phone.Shown));
    }

    [Fact]
    public void OtherAppsListsFiveAppsAndOpensTheTappedOnesStorePage()
    {
        Assert.True(Phone.Tap("btnOtherApps"));

        Assert.Equal("Other Apps", Assert.IsType<OtherApp>(Phone.Page).Title);
        Assert.Equal(5, Find<ListView>("listview").ItemsSource!.Cast<AppData>().Count());
        // Rows count from 1 here; Phone.Tap passes row - 1, so this taps the third app in the
        // list.
        Assert.True(Phone.Tap("listview", 3));
        Assert.Equal(["Browser opens https://play.google.com/store/apps/details?id=com.example.worldclock"], Phone.Shown);
    }

    [Fact]
    public void HelpOpensTheHelpPage()
    {
        Assert.True(Phone.Tap("btnHelp"));

        Assert.IsType<Help>(Phone.Page);
    }

    [Fact]
    public void BackAsksToMinimizeOnMainAndReturnsFromOtherPages()
    {
        var main = Phone.Page;
        Phone.Back();
        // On the main page Back does not leave; it shows the exit confirmation, which hides again
        // after No.
        Assert.NotNull(Phone.Find("cntExite"));
        Assert.True(Phone.Tap("btnExitNo"));
        Assert.Null(Phone.Find("cntExite"));

        Assert.True(Phone.Tap("btnShow"));
        // Clearing the title shows that returning from the result page sets it again, not that it
        // merely survived.
        main.Title = null;
        Phone.Back();
        Assert.Same(main, Phone.Page);
        Assert.Equal("Age Calculator", main.Title);

        Phone.Back();
        Assert.True(Phone.Tap("btnExitYes"));
        // Yes ends the app, so Phone.Running goes false.
        Assert.False(Phone.Running);
    }
}
