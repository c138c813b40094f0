/*
 * Fills a result page from a DataPass. The constructor shows both dates, and their clock times
 * when time is included, then calls Calculate. Calculate shows the totals from one TimeSpan and an
 * age split into whole years, months from GetMonths, and the leftover days, plus hours and minutes
 * when time is included.
 */
using Microsoft.Maui.ApplicationModel;

namespace AgeCalc
{
    public partial class ShowResult : ContentPage
    {
        public ShowResult(DataPass data)
        {
            InitializeComponent();
            lblStartDate.Text = data.StartDate.ToString("dd MMM yyyy");
            lblEndDate.Text = data.EndDate.ToString("dd MMM yyyy");
            if(data.isTimeIncluded)
            {
                lblStartDateTime.Text = data.StartDate.ToString("hh:mm tt");
                lblEndDateTime.Text = data.EndDate.ToString("hh:mm tt");
            }           
            Calculate(data.StartDate, data.EndDate, data.isTimeIncluded);
        }
        private void Calculate(DateTime SDate, DateTime EDate, bool isTimeIncluded)
        {
            DateTime d1 = SDate;
            DateTime d2 = EDate;
            var dateDifference = d2.Subtract(d1);

            int totalYears = d2.Year - d1.Year;
            // The year difference drops by one if the anniversary falls after the end, e.g.
            // 2000-05-10 to 2020-03-01 gives 20, but 2020-05-10 is later, so 19.
            if (d1.AddYears(totalYears) > d2) totalYears--;

            lblYear.Text = $"{totalYears} ";

            lblDay.Text = $"{dateDifference.TotalDays:0.00} ";
            lblHours.Text = $"{dateDifference.TotalHours:0.00} ";
            lblMin.Text = $"{dateDifference.TotalMinutes} ";
            lblsec.Text = $"{dateDifference.TotalSeconds} ";

            var totalMonths = GetMonths(d1, d2, totalYears);

            lblAgeMonth.Text = totalMonths.ToString();
            // Counts of 0 and 1 get the singular label, and only counts above 1 get the plural.
            if (totalMonths > 1) { lblAgeMonthText.Text = "Months"; }
            else { lblAgeMonthText.Text = "Month"; }

            // This is the span left after whole years and months, e.g. 2000-05-10 plus 19 years
            // and 9 months is 2020-02-10, leaving 20 days to 2020-03-01.
            var remainingDays = (d2 - d1.AddYears(totalYears).AddMonths(totalMonths));
            lblAgeYear.Text = totalYears.ToString();
            if (totalYears > 1) { lblAgeYearText.Text = "Years"; }
            else { lblAgeYearText.Text = "Year"; }

            lblAgeDays.Text = remainingDays.Days.ToString();
            if (remainingDays.Days > 1) { lblAgeDaysText.Text = "Days"; }
            else { lblAgeDaysText.Text = "Day"; }

            if (isTimeIncluded)
            {
                 // Hours and Minutes are components of the leftover span, not totals, so they stay
                 // within 0–23 and 0–59.
                 int remainingHours = remainingDays.Hours;
                lblAgeHours.Text = remainingHours.ToString();
                if (remainingHours > 1) { lblAgeHoursText.Text = "hours"; }
                else { lblAgeHoursText.Text = "Hour"; }

                int min = remainingDays.Minutes;
                lblAgeMin.Text = min.ToString();
                if (min > 1) { lblAgeMinText.Text = "Minutes"; }
                else { lblAgeMinText.Text = "Minute"; }
            }
            else
            {
                // Without time, the hour and minute labels are blanked.
                lblAgeHours.Text = "";
                lblAgeHoursText.Text = "";
                lblAgeMin.Text = "";
                lblAgeMinText.Text = "";
            }
                    

        }
        /// <summary>
        /// Counts whole months after the year anniversary. Each step re-adds months from the
        /// original start rather than stepping from the last result, so month-end clamping does not
        /// build up (Jan 31 plus 2 months is Mar 31, not Mar 28). The loop stops one month past the
        /// end, which the decrement then removes; e.g. from 2019-05-10 it stops at month 10
        /// (2020-03-10) for an end of 2020-03-01, giving 9.
        /// </summary>
        private int GetMonths(DateTime startDate, DateTime endDate, int year)
        {
            var totalMonths = 0;
            var future = startDate.AddYears(year);

            while (future <= endDate)
            {
                future = startDate.AddYears(year).AddMonths(totalMonths + 1);
                totalMonths++;
            }

            // check if there are any months added to the count
            if (totalMonths > 0)
            {
                // subtract one since the <= condition will move an extra month ahead
                totalMonths--;
                future = future.AddMonths(-1);
            }
            return totalMonths;
        }

    }
}
