/*
 * Main page of an age calculator that takes a start and end date, with optional times, checks them
 * and opens pages that receive the result. The constructor sets up both date pickers and the
 * hidden text entries their validators read, and the DateSelected handlers keep those entries in
 * step with the pickers. The result, chart and add handlers each call DataValidation first, which
 * fills the single data field, and then push a new page built from that same object. The
 * isTimeIncluded flag, set by the toggle, controls both the visibility of the time pickers and
 * whether times go into the compared values. Pressing back shows an exit panel instead of leaving
 * the page.
 */
using AgeCalc.Helper;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AgeCalc
{
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// Off by default, so time pickers start hidden and only dates are compared until the
        /// toggle sets this.
        /// </summary>
        bool isTimeIncluded = false;

        /// <summary>
        /// One instance for the page's lifetime, overwritten by every DataValidation call and
        /// passed by reference to each page pushed afterwards.
        /// </summary>
        DataPass data = new DataPass();

        public MainPage()
        {
            InitializeComponent();
            // Picker ranges are fixed relative to the moment the page is built: 100 years back and
            // 50 years ahead.
            datePicker.MinimumDate = DateTime.Now.AddYears(-100);
            datePicker.MaximumDate = DateTime.Now.AddYears(50);
            datePicker.Date = DateTime.Now;
            datePicker.Format = "dd/MM/yyyy";
            // The validator is handed the picker control, and the entry text below is seeded from
            // the picker's date so both start out agreeing.
            entryStartDateValidation.DatePickerCtl = datePicker;
            entryStartDate.Text = convertDateToString(datePicker.Date);

            datePickerE.MinimumDate = DateTime.Now.AddYears(-100);
            datePickerE.MaximumDate = DateTime.Now.AddYears(50);
            datePickerE.Date = DateTime.Now;
            datePickerE.Format = "dd/MM/yyyy";
            entryEndDateValidation.DatePickerCtl = datePickerE;
            entryEndDate.Text = convertDateToString(datePickerE.Date);

            // The text entries stay hidden while still holding text the validators check; only the
            // pickers are shown.
            entryEndDate.IsVisible = false;
            entryStartDate.IsVisible = false;
            datePicker.IsVisible = true;
            datePickerE.IsVisible = true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            Title = "Age Calculator";
            // Applied on every appearance so the time controls match isTimeIncluded after
            // returning from a pushed page.
            ShowHideTime();
        }

        #region Private Method
        private async void tapAdd_Tapped(object sender, EventArgs e)
        {
            if (!await DataValidation())
            {
                return;
            }
            // Runs only after validation succeeds, and before the navigation.
            GetDeviceInfo.ShowInterstitialAd();

            await Navigation.PushAsync(new DetailView(data) { Title = "Age Calculator" });
            
        }
        private async void tapLike_Tapped(object sender, EventArgs e)
        {
            // Any exception raised while opening the browser is caught and ignored, so the tap
            // simply does nothing.
            try
            {
                var url = $"https://play.google.com/store/apps/details?id=com.example.agecalculator";
                await Browser.OpenAsync(url, BrowserLaunchMode.SystemPreferred);
            }
            catch (Exception ex)
            {

            }
        }
        private async void tapShare_Tapped(object sender, EventArgs e)
        {
            string url = $"https://play.google.com/store/apps/details?id=com.example.agecalculator";
            // When the device cannot compose email, the tap has no effect and no message is shown.
            if (Email.Default.IsComposeSupported)
            {
                string subject = "Nice App - Age Calculator";
                string body = "Download App - " + url;

                var message = new EmailMessage
                {
                    Subject = subject,
                    Body = body,
                    BodyFormat = EmailBodyFormat.PlainText,
                };

                await Email.Default.ComposeAsync(message);
            }
        }
        private async void btnFeedback_Clicked(object sender, EventArgs e)
        {
            // Opens a prefilled draft for the user to complete; nothing happens if email compose
            // is unsupported.
            if (Email.Default.IsComposeSupported)
            {
                string subject = "Age Calculator";
                string body = "Type your feedback/Suggestion:";
                string[] recipients = new[] { "feedback@example.com" };

                var message = new EmailMessage
                {
                    Subject = subject,
                    Body = body,
                    BodyFormat = EmailBodyFormat.PlainText,
                    To = new List<string>(recipients)
                };

                await Email.Default.ComposeAsync(message);
            }
        }
        private void btnIncludeTime_Toggled(object sender, ToggledEventArgs e)
        {
            isTimeIncluded = e.Value;
            ShowHideTime();
        }
        private void tapDateS_Tapped(object sender, EventArgs e)
        {
            datePicker.Focus();
        }
        private void tapTimeS_Tapped(object sender, EventArgs e)
        {
            timePicker.Focus();
        }
        private void tapDateE_Tapped(object sender, EventArgs e)
        {
            datePickerE.Focus();
        }
        private void tapTimeE_Tapped(object sender, EventArgs e)
        {
            timePickerE.Focus();
        }
        /// <summary>
        /// Shows or hides both time pickers and their icons together, based on isTimeIncluded.
        /// </summary>
        private void ShowHideTime()
        {
            if (isTimeIncluded)
            {
                timePickerE.IsVisible = true;
                timePickerEimg.IsVisible = true;
                timePicker.IsVisible = true;
                timePickerimg.IsVisible = true;
            }
            else
            {
                timePickerE.IsVisible = false;
                timePickerEimg.IsVisible = false;
                timePicker.IsVisible = false;
                timePickerimg.IsVisible = false;
            }
        }

        /// <summary>
        /// Returns false if either entry validator fails or the start is later than the end,
        /// awaiting an alert and focusing the entry for each failed entry. It fills data even when
        /// returning false, and callers check the result before they navigate.
        /// </summary>
        private async Task<bool> DataValidation()
        {
            var isvalid = true;
            if (!entryStartDateValidation.IsValid)
            {
                await DisplayAlert("Error", "Invalid Birth/Anniversary Date ! You may use Calendar icon to select date.  ", "Ok");
                entryStartDate.Focus();
                isvalid = false;
            }
            if (!entryEndDateValidation.IsValid)
            {
                await DisplayAlert("Error", "Invalid Date or format! You may use Calendar icon to select date.", "Ok");
                entryEndDate.Focus();
                isvalid = false;
            }
            DateTime StartDate, EndDate;
            // With time off, both values fall at midnight, so only calendar days are compared.
            if (isTimeIncluded)
            {
                 StartDate = new DateTime(datePicker.Date.Year, datePicker.Date.Month, datePicker.Date.Day, timePicker.Time.Hours, timePicker.Time.Minutes, timePicker.Time.Seconds);
                 EndDate = new DateTime(datePickerE.Date.Year, datePickerE.Date.Month, datePickerE.Date.Day, timePickerE.Time.Hours, timePickerE.Time.Minutes, timePickerE.Time.Seconds);

            }else
            {
                StartDate = new DateTime(datePicker.Date.Year, datePicker.Date.Month, datePicker.Date.Day);
                EndDate = new DateTime(datePickerE.Date.Year, datePickerE.Date.Month, datePickerE.Date.Day);
            }
           
            // Equal dates pass; only a start strictly after the end is rejected. This message is
            // shown without awaiting.
            if(DateTime.Compare(StartDate, EndDate) >= 1)
            {
                ctlInfo.Show("DOB/anniversary date can not greater than today date.", "Error");
                isvalid = false;
            }

            // Counts whole years, removing one when the anniversary is not yet reached. For
            // example, start 2000-06-15 and end 2024-06-14 give 24, but 2000-06-15 plus 24 years
            // is 2024-06-15, which is after the end, so the age becomes 23.
            int age = EndDate.Year - StartDate.Year;
            if(StartDate.AddYears(age) > EndDate)
            {
                age--;
            }
            
            data.StartDate = StartDate;
            data.EndDate = EndDate;
            data.isTimeIncluded = isTimeIncluded;
            data.Age = age;
            return isvalid;
        }
        private async void btnShow_Clicked(object sender, EventArgs e)
        {
            if (!await DataValidation())
            {
                return;
            }

            GetDeviceInfo.ShowInterstitialAd();

            await Navigation.PushAsync(new ShowResult(data) { Title = "Age Result " });
            
        }

        /// <summary>
        /// Counts whole months after start plus year years, using AddMonths from the original start
        /// each time so day clamping does not accumulate. For example, start 2000-01-31, end
        /// 2000-03-15 and year 0 step to 2000-02-29 (count 1) and then 2000-03-31 (count 2, past
        /// the end). The loop exits and the extra step is taken back, so it returns 1.
        /// </summary>
        private int GetMonths(DateTime startDate, DateTime endDate,int year)
        {
            int monthCount = 0;
            DateTime tempBaseDate = startDate.AddYears(year);
            while(tempBaseDate <= endDate)
            {
                tempBaseDate = startDate.AddYears(year).AddMonths(monthCount + 1);
                monthCount++;
            }
            // The loop always counts one step past the end date when it runs at least once, so
            // that step is removed here.
            if(monthCount > 0)
            {
                monthCount--;
                tempBaseDate = tempBaseDate.AddMonths(-1);
            }
            return monthCount;
        }

        private async void btnHelp_Clicked(object sender, EventArgs e)
        {
            GetDeviceInfo.ShowInterstitialAd();

            await Navigation.PushAsync(new Help() { Title = "Help " });


        }
        private async void tapChart_Tapped(object sender, EventArgs e)
        {
            if (!await DataValidation())
            {
                return;
            }
            GetDeviceInfo.ShowInterstitialAd();

            await Navigation.PushAsync(new GraphView(data) { Title = "Days wise Count " });
            
        }

        private void datePickerE_DateSelected(object sender, DateChangedEventArgs e)
        {
            entryEndDate.Text = convertDateToString(e.NewDate);
        }
        private string convertDateToString(DateTime dt)
        {
            // Builds day/month/year with the day and month padded to two digits, so 5 March 2024
            // gives "05/03/2024". The year is not padded.
            var dateValue = "";
            if (dt.Day < 10)
            {
                dateValue = string.Format("0{0}/", dt.Day);
            }
            else
            {
                dateValue = string.Format("{0}/", dt.Day);
            }

            if (dt.Month < 10)
            {
                dateValue = string.Format("{0}0{1}/", dateValue, dt.Month);
            }
            else
            {
                dateValue = string.Format("{0}{1}/", dateValue, dt.Month);
            }
            dateValue = string.Format("{0}{1}", dateValue, dt.Year);
            return dateValue;
        }
        private void datePicker_DateSelected(object sender, DateChangedEventArgs e)
        {
            entryStartDate.Text = convertDateToString(e.NewDate);
        }

        

        private async void btnOtherApps_Clicked(object sender, EventArgs e)
        {
           
            GetDeviceInfo.ShowInterstitialAd();

            await Navigation.PushAsync(new OtherApp() { Title = "Help " });

        }

        /// <summary>
        /// Returning true stops the default back navigation. The exit panel is shown instead, and
        /// its Yes and No buttons handle what happens next.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            cntExite.IsVisible = true;
            return true;
        }

        private void btnExitYes_Clicked(object sender, EventArgs e)
        {
            GetDeviceInfo.ExitApp();
        }

        private void btnExitNo_Clicked(object sender, EventArgs e)
        {
            // Hides the panel again and leaves the page as it was.
            cntExite.IsVisible = false;
        }



        #endregion
    }
}
