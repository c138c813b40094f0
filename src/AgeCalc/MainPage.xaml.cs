/*
 * Collects a start and end date, optionally with times, and opens a result page for them. The
 * checkbox handler turns the time pickers on or off, and the calculate handler joins each date
 * with its picker time. It rejects a start that is not before the end, asks for confirmation, and
 * then pushes ShowResult modally with a DataPass.
 */
namespace AgeCalc
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            AppThemeState();
            InitializeComponent();
            mainlayout.BackgroundColor = Application.Current.Resources["Page_BackgroundColor"] as Color;
            busyIndicator.BusyContentTitle = "";
            busyIndicator.BusyContentSubtitle = "";
            Toolbar.IsVisible = false;
            busyIndicator.BusyContent = startuplayout;
            // Both caps are taken once, when the page is built, so no later date than page
            // creation can be picked.
            dpStartDate.MaximumDate = DateTime.Now;
            dpEndDate.MaximumDate = DateTime.Now;
        }

        private void IncludeTime_Checkedchanged(object sender, CheckedChangedEventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            if (checkBox.IsChecked) {
                tpStartTime.IsEnabled = true;
                tpEndTime.IsEnabled = true;
                StartTime.IsVisible = true;
                EndTime.IsVisible = true;
            }
            else
            {
                tpStartTime.IsEnabled = false;
                tpEndTime.IsEnabled = false;
                StartTime.IsVisible = false;
                EndTime.IsVisible = false;
            }
                

        }
        private async void ClickedCalculate(object sender, EventArgs e)
        {

            // The picker time is added even when the checkbox is off, because disabling a picker
            // only blocks editing and keeps its current value.
            DateTime startDate = dpStartDate.Date + tpStartTime.Time;
            DateTime endDate = dpEndDate.Date + tpEndTime.Time;                 
            // An equal start and end is refused as well, so ShowResult always gets a positive
            // span.
            if (startDate >= endDate)
            {

                await DisplayAlert("Error", "\n Start Date should be Greater than End Date.", "Ok");
                return;
            }
            DataPass data = new DataPass();
            data.StartDate = startDate;
            data.EndDate = endDate;
            data.isTimeIncluded = IncludeTime.IsChecked;
            bool answer = await DisplayAlert("Result", "\n Do you want to calculate age differece ?", "Yes", "No");
            if(answer == true)
            {
                ShowResult showResult = new ShowResult(data);
                await Navigation.PushModalAsync(showResult);
            }                   
        }   
    }
    /// <summary>
    /// Carries the two instants and the time flag from MainPage into the ShowResult constructor.
    /// </summary>
    public class DataPass
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool isTimeIncluded { get; set; }
    }
}
