// Stand-in for .NET MAUI's controls (not served here), written from the calls that the app's C# and XAML make.
// It draws nothing: each element keeps its state and raises its events, and Display says what the phone's screen shows of it.
using System.Collections;
using System.Collections.ObjectModel;

namespace Microsoft.Maui.Controls
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute(string name) : Attribute
    {
        public string Name { get; } = name;
    }

    // A collection that hands each added item to its owner (to set the item's Parent, or attach a behavior).
    sealed class OwnedCollection<T>(Action<T> added) : Collection<T>
    {
        protected override void InsertItem(int index, T item)
        {
            added(item);
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// Properties here are plain CLR properties, not bindable properties, so setting them raises no
    /// PropertyChanged and bindings cannot target them, unlike MAUI.
    /// </summary>
    public class Element
    {
        internal Dictionary<string, object>? NameScope;

        public Element? Parent { get; internal set; }
        public string? StyleId { get; set; }
        public virtual IEnumerable<Element> LogicalChildren => [];
        public virtual string? Display => null;

        public T FindByName<T>(string name)
        {
            for (var element = this; element != null; element = element.Parent)
                if (element.NameScope != null && element.NameScope.TryGetValue(name, out var found))
                    return (T)found;
            return default!;
        }

        internal IList<T> ChildList<T>() where T : Element => new OwnedCollection<T>(child => Adopt(child));

        internal T? Adopt<T>(T? child) where T : Element
        {
            if (child != null) child.Parent = this;
            return child;
        }
    }

    public class VisualElement : Element
    {
        public VisualElement() => Behaviors = new OwnedCollection<Behavior>(behavior => behavior.AttachTo(this));

        public bool IsVisible { get; set; } = true;
        /// <summary>
        /// Removing a behavior from Behaviors detaches nothing here, and Behavior&lt;T&gt; has no
        /// OnDetachingFrom; MAUI calls OnDetachingFrom when a behavior is removed.
        /// </summary>
        public IList<Behavior> Behaviors { get; }

        /// <summary>
        /// Focus moves no focus here and only returns IsVisible; MAUI asks the platform to focus
        /// the view and reports whether it succeeded.
        /// </summary>
        public bool Focus() => IsVisible;
    }

    public abstract class Behavior
    {
        internal abstract void AttachTo(VisualElement bindable);
    }

    public abstract class Behavior<T> : Behavior where T : VisualElement
    {
        internal override void AttachTo(VisualElement bindable) => OnAttachedTo((T)bindable);

        protected virtual void OnAttachedTo(T bindable) { }
    }

    public class View : VisualElement
    {
        public View() => GestureRecognizers = ChildList<GestureRecognizer>();

        public IList<GestureRecognizer> GestureRecognizers { get; }
        public override IEnumerable<Element> LogicalChildren => GestureRecognizers;
    }

    [ContentProperty("Children")]
    public abstract class Layout : View
    {
        protected Layout() => Children = ChildList<View>();

        public IList<View> Children { get; }
        public override IEnumerable<Element> LogicalChildren => base.LogicalChildren.Concat(Children);
    }

    public class StackLayout : Layout { }

    public class Grid : Layout { }

    public class AbsoluteLayout : Layout { }

    [ContentProperty("Content")]
    public class ContentView : View
    {
        View? content;

        public View? Content
        {
            get => content;
            set => content = Adopt(value);
        }

        public override IEnumerable<Element> LogicalChildren => base.LogicalChildren.Append(Content!).OfType<Element>();

        // A named overlay shows the labels in it that carry no name of their own.
        public override string? Display => string.Join(" ", LogicalChildren.SelectMany(Texts)) is { Length: > 0 } texts ? texts : null;

        static IEnumerable<string?> Texts(Element element) => element switch
        {
            Label { StyleId: null } label => [label.Text],
            { StyleId: null } => element.LogicalChildren.SelectMany(Texts),
            _ => [],
        };
    }

    public class Frame : ContentView { }

    public class Label : View
    {
        public string? Text { get; set; }
        public override string? Display => Text;
    }

    public class Image : View
    {
        public string? Source { get; set; }
        public override string? Display => Source;
    }

    public class Button : View
    {
        public string? Text { get; set; }
        public override string? Display => Text;
        public event EventHandler? Clicked;

        public void SendClicked() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    public class Entry : View
    {
        string? text;

        public string? Text
        {
            get => text;
            set
            {
                if (text == value) return;
                var old = text;
                text = value;
                TextChanged?.Invoke(this, new TextChangedEventArgs(old, value));
            }
        }

        public override string? Display => Text;
        public event EventHandler<TextChangedEventArgs>? TextChanged;
    }

    public class DatePicker : View
    {
        DateTime date = DateTime.Today;

        public DateTime MinimumDate { get; set; } = new(1900, 1, 1);
        public DateTime MaximumDate { get; set; } = new(2100, 12, 31);
        public string Format { get; set; } = "d";

        // As MAUI's: the date part only, kept between MinimumDate and MaximumDate.
        public DateTime Date
        {
            get => date;
            set
            {
                var picked = value.Date < MinimumDate ? MinimumDate : value.Date > MaximumDate ? MaximumDate : value.Date;
                if (date == picked) return;
                var old = date;
                date = picked;
                DateSelected?.Invoke(this, new DateChangedEventArgs(old, picked));
            }
        }

        public override string? Display => Date.ToString(Format);
        public event EventHandler<DateChangedEventArgs>? DateSelected;
    }

    public class TimePicker : View
    {
        public TimeSpan Time { get; set; }
        public override string? Display => Time.ToString(@"hh\:mm");
    }

    public class Switch : View
    {
        bool isToggled;

        public bool IsToggled
        {
            get => isToggled;
            set
            {
                if (isToggled == value) return;
                isToggled = value;
                Toggled?.Invoke(this, new ToggledEventArgs(value));
            }
        }

        public override string? Display => IsToggled ? "on" : "off";
        public event EventHandler<ToggledEventArgs>? Toggled;
    }

    public class ListView : View
    {
        public IEnumerable? ItemsSource { get; set; }
        public object? Header { get; set; }
        public event EventHandler<ItemTappedEventArgs>? ItemTapped;

        // The item template is not drawn: a row shows the texts of its item.
        public override string? Display => string.Concat(ItemsSource?.Cast<object>().Select((item, row) => $"\n  {row + 1}. " + Row(item)) ?? []);

        static string Row(object item) => string.Join(" | ", item.GetType().GetProperties()
            .Select(property => (property.GetValue(item) as string)?.Trim()).Where(text => !string.IsNullOrEmpty(text)));

        /// <summary>
        /// A tap here only raises ItemTapped, with a 0-based index; MAUI's row tap also selects the
        /// item, setting SelectedItem and raising ItemSelected.
        /// </summary>
        public void NotifyRowTapped(int index)
        {
            var item = ItemsSource!.Cast<object>().ElementAt(index);
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(ItemsSource!, item, index));
        }
    }

    public class GestureRecognizer : Element { }

    public class TapGestureRecognizer : GestureRecognizer
    {
        public override string? Display => Parent?.Display;
        public event EventHandler? Tapped;

        /// <summary>
        /// Tapped gets EventArgs.Empty here; MAUI's Tapped event carries TappedEventArgs holding
        /// the CommandParameter.
        /// </summary>
        public void SendTapped() => Tapped?.Invoke(Parent, EventArgs.Empty);
    }

    public class MenuItem : Element
    {
        public string? Text { get; set; }
        public override string? Display => Text;
        public event EventHandler? Clicked;

        public void Activate() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    public class ToolbarItem : MenuItem { }

    public class TextChangedEventArgs(string? oldTextValue, string? newTextValue) : EventArgs
    {
        public string? OldTextValue { get; } = oldTextValue;
        public string? NewTextValue { get; } = newTextValue;
    }

    public class DateChangedEventArgs(DateTime oldDate, DateTime newDate) : EventArgs
    {
        public DateTime OldDate { get; } = oldDate;
        public DateTime NewDate { get; } = newDate;
    }

    public class ToggledEventArgs(bool value) : EventArgs
    {
        public bool Value { get; } = value;
    }

    public class ItemTappedEventArgs(object group, object item, int itemIndex) : EventArgs
    {
        public object Group { get; } = group;
        public object Item { get; } = item;
        public int ItemIndex { get; } = itemIndex;
    }
}
