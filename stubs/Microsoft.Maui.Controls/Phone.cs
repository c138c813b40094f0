// Stand-in for the phone itself: it starts the app, holds its screen (the page on top, and what was shown over it:
// alerts, the browser, the mail composer) and takes the user's touches, typing and back button.
using System.Globalization;
using System.Reflection;
using System.Text;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui.Controls
{
    public static class Phone
    {
        // Alerts, opened pages and composed mails, in the order shown.
        public static List<string> Shown { get; } = [];
        public static bool Running { get; internal set; }
        public static Page Page => Application.Current!.MainPage is Shell shell ? shell.CurrentPage : Application.Current.MainPage!;

        // As the phone starts the app: the App from the built app's services, OnStart, then its main page appears.
        public static void Start(MauiApp app)
        {
            SetDefault(typeof(Browser), new PhoneBrowser());
            SetDefault(typeof(Email), new PhoneMail());
            Shown.Clear();
            Running = true;
            var application = (Application)app.Services.GetService(typeof(IApplication))!;
            application.SendStart();
            application.MainPage!.SendAppearing();
        }

        // Essentials' portable build has no browser nor mail: a platform installs its own, as here.
        static void SetDefault(Type essential, object implementation) =>
            essential.GetMethod("SetDefault", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [implementation]);

        internal static void Show(string text) => Shown.Add(text);

        // The page's title, then each visible named element with what it shows.
        public static string Screen()
        {
            var screen = new StringBuilder($"== {Page.Title}\n");
            foreach (var element in Visible(Page))
                if (element.StyleId != null && element.Display != null)
                    screen.Append($"{element.StyleId}: {element.Display}\n");
            return screen.ToString();
        }

        static IEnumerable<Element> Visible(Element element) =>
            element is VisualElement { IsVisible: false } ? [] : element.LogicalChildren.SelectMany(Visible).Prepend(element);

        public static Element? Find(string name) => Visible(Page).FirstOrDefault(element => element.StyleId == name);

        // Types into an Entry, picks a date (DD/MM/YYYY) or a time (HH:mm), turns a Switch on or off.
        public static bool Set(string name, string value)
        {
            switch (Find(name))
            {
                case Entry entry: entry.Text = value; break;
                case DatePicker picker: picker.Date = DateTime.ParseExact(value, "dd/MM/yyyy", CultureInfo.InvariantCulture); break;
                case TimePicker picker: picker.Time = TimeSpan.ParseExact(value, @"hh\:mm", CultureInfo.InvariantCulture); break;
                case Switch toggle: toggle.IsToggled = value == "on"; break;
                default: return false;
            }
            return true;
        }

        // Taps a button, a toolbar item, an image by its tap gesture, or row `row` (from 1) of a list.
        public static bool Tap(string name, int row = 0)
        {
            switch (Find(name))
            {
                case Button button: button.SendClicked(); break;
                case MenuItem item: item.Activate(); break;
                case TapGestureRecognizer gesture: gesture.SendTapped(); break;
                case ListView list when row > 0: list.NotifyRowTapped(row - 1); break;
                default: return false;
            }
            return true;
        }

        public static void Back() => Application.Current!.MainPage!.SendBackButtonPressed();

        sealed class PhoneBrowser : IBrowser
        {
            public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options)
            {
                Show($"Browser opens {uri}");
                return Task.FromResult(true);
            }
        }

        sealed class PhoneMail : IEmail
        {
            public bool IsComposeSupported => true;

            public Task ComposeAsync(EmailMessage? message)
            {
                Show($"Mail composer: To: {string.Join(", ", message?.To ?? [])}; Subject: {message?.Subject}; Body: {message?.Body}");
                return Task.CompletedTask;
            }
        }
    }
}
