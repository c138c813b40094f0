/*
 * Shows a fixed list of other apps and opens an app's store page when its row is tapped. Each time
 * the page appears, OnAppearing sets the title, empties the shared lst field, refills it through
 * AddData and binds it to listview. The tap handler takes the tapped AppData's URLandroid, turns
 * it into a Uri and hands it to the system browser, discarding any exception on that path.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System;
namespace AgeCalc
{
    public partial class OtherApp : ContentPage
    {
        /// <summary>
        /// Backing collection for listview; the same instance is cleared and refilled rather than
        /// replaced.
        /// </summary>
        System.Collections.Generic.List<AppData> lst = new System.Collections.Generic.List<AppData>();
        
        public OtherApp()
        {
            // Creates the XAML-declared controls, including listview, which OnAppearing relies on.
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            Title = "Other Apps";
            // Without clearing, every return to this page would append another five entries.
            lst.Clear();
            AddData();
            listview.ItemsSource = lst;
        }

        async void listviewExpenes_ItemTapped(System.Object sender, Microsoft.Maui.Controls.ItemTappedEventArgs e)
        {
            try
            {
                // A tapped object that isn't AppData yields null here, and a null or malformed
                // string makes Uri throw; both land in the catch.
                Uri uri = new Uri((e.Item as AppData).URLandroid);
                // SystemPreferred lets the platform pick its in-app browser where one exists.
                await Microsoft.Maui.ApplicationModel.Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
            }
            catch (Exception)
            { 
            }
        }

        /// <summary>
        /// Adds five entries in list order; URLiOS is set, but only URLandroid is read when a row
        /// is tapped.
        /// </summary>
        void AddData()
        { 
            AppData appData = new AppData();
            appData.image = "area.png";
            appData.AppName = "Area Calculator";
            appData.AppDesc = "Helps to calculate area using GPS (google map) and other 2D & 3D aread. ";
            appData.URLandroid = "https://play.google.com/store/apps/details?id=com.example.areacalculator";
            appData.URLiOS = "";
            lst.Add(appData);

            appData = new AppData();
            appData.image = "stock.png";
            appData.AppName = "Future and Option strategy";
            appData.AppDesc = "App is good handy tool that provides a unique way to view profit and loss of stock options strategies.";
            appData.URLandroid = "https://play.google.com/store/apps/details?id=com.example.stockcal";
            appData.URLiOS = "";
            lst.Add(appData);

            appData = new AppData();
            appData.image = "worldclock.png";
            appData.AppName = "World Clock";
            appData.AppDesc = "Check current/future time in other cities";
            appData.URLandroid = "https://play.google.com/store/apps/details?id=com.example.worldclock";
            appData.URLiOS = " ";
            lst.Add(appData);



            appData = new AppData();
            appData.image = "speech.png";
            appData.AppName = "Speech to text";
            appData.AppDesc = "Convert speech to text.";
            appData.URLandroid = "https://play.google.com/store/apps/details?id=com.example.speechtowrite";
            appData.URLiOS = " ";
            lst.Add(appData);

            appData = new AppData();
            appData.image = "vol.png";
            appData.AppName = " Area and Volume Calculator";
            appData.AppDesc = "Area and Volume calculator is a simple and smart tool to fine the volume of different shapes";
            appData.URLandroid = "https://play.google.com/store/apps/details?id=com.example.volume";
            appData.URLiOS = " ";
            lst.Add(appData);
        }
    }
}
