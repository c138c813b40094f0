/*
 * Lists the yearly anniversaries of a start date, each with its formatted date and weekday,
 * rebuilding the list from the DataPass given to the constructor every time the page appears.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace AgeCalc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailView : ContentPage
    {
        DataPass data;
        List<NextDOB> lstNextDOB = new List<NextDOB>();
        public DetailView(DataPass dataParam)
        {
            InitializeComponent();
            data = dataParam;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            Title = "Age Calculator";
            populateDOBlist();
        }

        private void btnClose_Clicked(object sender, EventArgs e)
        {
        }

        private void populateDOBlist()
        {
            DateTime st = data.StartDate;
            DateTime en = data.EndDate;

            // The list is cleared because OnAppearing runs on every showing, and refilling without
            // clearing would duplicate rows.
            lstNextDOB.Clear();
            DateTime newDate = st;
            int increment = 0;            
            // Picks the year span plus ten. For example, a start in 1990 and an end in 2040,
            // viewed in 2025, gives 60, so 61 rows through 2050.
            if (en.Year > DateTime.Now.Year)
            {
                increment = Math.Abs(en.Year - st.Year) + 10;  
            }
            else
            { 
                increment = Math.Abs(st.Year - DateTime.Now.Year) + 10; 
            }

            for (int i = 0; i <= increment; i++)
            {
                // Each row adds years to the original start, so a 29 Feb start shows 28 Feb in
                // non-leap years and returns to 29 Feb in leap years.
                newDate = st.AddYears(i);
                lstNextDOB.Add(new NextDOB { Date = newDate.ToString("dd MMM yyyy"), Day = newDate.ToString("dddd") });
            }
            
            lstDOB.ItemsSource = lstNextDOB;
            lstDOB.Header = "abc";
        }
    }
    public class DataPass
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool isTimeIncluded { get; set; }
        public int Age { get; set; }
    }
    public class NextDOB
    {
        public string? Date { get; set; }
        public string? Day { get; set; }
    }
}
