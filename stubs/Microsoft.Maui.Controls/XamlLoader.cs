// Stand-in for .NET MAUI's XAML loading: builds the element tree of a page's embedded XAML, as InitializeComponent asks.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;

namespace Microsoft.Maui.Controls.Xaml
{
    public static class XamlLoader
    {
        const string Maui = "http://schemas.microsoft.com/dotnet/2021/maui";
        static readonly XName Name = XName.Get("Name", "http://schemas.microsoft.com/winfx/2009/xaml");

        // Loads the XAML embedded as `resource` beside `type` into `root`, and returns its name scope.
        public static Dictionary<string, object> Load(object root, Type type, string resource)
        {
            using var stream = type.Assembly.GetManifestResourceStream(resource)
                ?? throw new InvalidOperationException($"No XAML resource {resource} in {type.Assembly.GetName().Name}");
            var names = new Dictionary<string, object>();
            new Loader(root, type.Assembly, names).Fill(root, XElement.Load(stream));
            if (root is Element element) element.NameScope = names;
            return names;
        }

        sealed class Loader(object root, Assembly local, Dictionary<string, object> names)
        {
            object Create(XElement xml)
            {
                var element = Activator.CreateInstance(TypeOf(xml.Name))!;
                Fill(element, xml);
                return element;
            }

            // The MAUI xmlns maps to Microsoft.Maui.Controls; clr-namespace:N;assembly=A to N in A, or in the page's own assembly.
            Type TypeOf(XName name)
            {
                if (name.NamespaceName == Maui) return typeof(Element).Assembly.GetType("Microsoft.Maui.Controls." + name.LocalName, true)!;
                var parts = name.NamespaceName.Split(';');
                var assembly = parts.Length > 1 ? Assembly.Load(parts[1]["assembly=".Length..]) : local;
                return assembly.GetType(parts[0]["clr-namespace:".Length..] + "." + name.LocalName, true)!;
            }

            public void Fill(object element, XElement xml)
            {
                var type = element.GetType();
                foreach (var attribute in xml.Attributes())
                {
                    if (attribute.Name == Name)
                    {
                        names[attribute.Value] = element;
                        if (element is Element named) named.StyleId ??= attribute.Value;
                    }
                    // Markup extensions such as Binding or StaticResource, and every namespaced
                    // attribute other than x:Name, are skipped here, where MAUI evaluates them.
                    if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace != XNamespace.None || attribute.Value.StartsWith('{')) continue;
                    if (type.GetEvent(attribute.Name.LocalName) is { } handled)
                        handled.AddEventHandler(element, Delegate.CreateDelegate(handled.EventHandlerType!, root, attribute.Value));
                    else if (type.GetProperty(attribute.Name.LocalName) is { CanWrite: true } property && IsPlain(property.PropertyType))
                        property.SetValue(element, Convert(attribute.Value, property.PropertyType));
                }
                var content = type.GetCustomAttribute<ContentPropertyAttribute>()?.Name;
                foreach (var child in xml.Elements())
                {
                    var dot = child.Name.LocalName.IndexOf('.');
                    var property = type.GetProperty(dot < 0 ? content ?? "" : child.Name.LocalName[(dot + 1)..]);
                    if (property == null) continue;
                    foreach (var value in dot < 0 ? [child] : child.Elements())
                    {
                        if (property.GetValue(element) is IList list) list.Add(Create(value));
                        else property.SetValue(element, Create(value));
                    }
                }
            }

            /// <summary>
            /// Only these types are set from attributes here, so values such as colors, thicknesses
            /// or Grid.Row are dropped; MAUI converts them with type converters.
            /// </summary>
            static bool IsPlain(Type type) =>
                type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) || type == typeof(TimeSpan);

            static object Convert(string value, Type type) =>
                type.IsEnum ? Enum.Parse(type, value)
                : type == typeof(TimeSpan) ? TimeSpan.Parse(value, CultureInfo.InvariantCulture)
                : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
