// Stand-in for .NET MAUI's pages, Shell navigation and Application, written from the app's calls.
namespace Microsoft.Maui.Controls
{
    public interface INavigation
    {
        IReadOnlyList<Page> NavigationStack { get; }
        Task PushAsync(Page page);
        Task<Page?> PopAsync();
    }

    public class Page : VisualElement
    {
        public Page() => ToolbarItems = ChildList<ToolbarItem>();

        public string? Title { get; set; }
        public IList<ToolbarItem> ToolbarItems { get; }
        public INavigation Navigation { get; internal set; } = null!;
        public override IEnumerable<Element> LogicalChildren => ToolbarItems;

        /// <summary>
        /// The alert is only added to Phone.Shown and the returned task is already complete; MAUI's
        /// task completes when the user dismisses the alert.
        /// </summary>
        public Task DisplayAlert(string title, string message, string cancel)
        {
            Phone.Show($"Alert {title}: {message} [{cancel}]");
            return Task.CompletedTask;
        }

        protected virtual void OnAppearing() { }

        protected virtual bool OnBackButtonPressed() => false;

        public bool SendBackButtonPressed() => OnBackButtonPressed();

        internal virtual void SendAppearing() => OnAppearing();
    }

    [ContentProperty("Content")]
    public class ContentPage : Page
    {
        View? content;

        public View? Content
        {
            get => content;
            set => content = Adopt(value);
        }

        public override IEnumerable<Element> LogicalChildren => base.LogicalChildren.Append(Content!).OfType<Element>();
    }

    [ContentProperty("Content")]
    public class ShellContent : Element
    {
        public Page? Content { get; set; }
    }

    // The Shell keeps one navigation stack: the first content's page at its root, the pushed pages above it.
    [ContentProperty("Items")]
    public class Shell : Page, INavigation
    {
        readonly List<Page> stack = [];

        /// <summary>
        /// Only the first ShellContent's page is used here; MAUI turns every item into a flyout or
        /// tab entry the user can switch to.
        /// </summary>
        public Shell() => Items = new OwnedCollection<ShellContent>(item =>
        {
            if (stack.Count == 0) Add(item.Content!);
        });

        public IList<ShellContent> Items { get; }
        public Page CurrentPage => stack[^1];
        IReadOnlyList<Page> INavigation.NavigationStack => stack;

        void Add(Page page)
        {
            page.Navigation = this;
            stack.Add(page);
        }

        /// <summary>
        /// No page gets OnDisappearing here, on push or on pop; MAUI calls it on the page that is
        /// covered or removed.
        /// </summary>
        Task INavigation.PushAsync(Page page)
        {
            Add(page);
            page.SendAppearing();
            return Task.CompletedTask;
        }

        Task<Page?> INavigation.PopAsync()
        {
            if (stack.Count < 2) return Task.FromResult<Page?>(null);
            var page = stack[^1];
            stack.RemoveAt(stack.Count - 1);
            CurrentPage.SendAppearing();
            return Task.FromResult<Page?>(page);
        }

        internal override void SendAppearing() => CurrentPage.SendAppearing();

        // The back button goes to the page on top, and pops it where the page does not handle it.
        protected override bool OnBackButtonPressed() =>
            CurrentPage.SendBackButtonPressed() || ((INavigation)this).PopAsync().Result != null;
    }

    public class Application : Element, IApplication
    {
        public Application() => Current = this;

        public static Application? Current { get; private set; }
        public Page? MainPage { get; set; }

        protected virtual void OnStart() { }

        internal void SendStart() => OnStart();

        public void Quit() => Phone.Running = false;
    }
}

namespace Microsoft.Maui.Controls.Xaml
{
    public enum XamlCompilationOptions
    {
        Skip = 1,
        Compile = 2,
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly | AttributeTargets.Module)]
    public sealed class XamlCompilationAttribute(XamlCompilationOptions compilationOptions) : Attribute
    {
        public XamlCompilationOptions XamlCompilationOptions { get; } = compilationOptions;
    }
}
