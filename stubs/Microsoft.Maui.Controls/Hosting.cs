// Stand-in for .NET MAUI's app hosting: the builder that MauiProgram configures, and the built app's services.
namespace Microsoft.Maui
{
    public interface IApplication { }
}

namespace Microsoft.Maui.Hosting
{
    public interface IFontCollection
    {
        IFontCollection AddFont(string filename, string? alias = null);
    }

    public sealed class MauiAppBuilder : IFontCollection
    {
        internal readonly Dictionary<Type, Func<object>> Services = [];
        readonly Dictionary<string, string?> fonts = [];

        public MauiAppBuilder ConfigureFonts(Action<IFontCollection> configureDelegate)
        {
            configureDelegate(this);
            return this;
        }

        /// <summary>
        /// AddFont only records the file and alias here; MAUI registers the font so controls can
        /// use it by that alias.
        /// </summary>
        IFontCollection IFontCollection.AddFont(string filename, string? alias)
        {
            fonts[filename] = alias;
            return this;
        }

        public MauiApp Build() => new(Services.ToDictionary(service => service.Key, service => new Lazy<object>(service.Value)));
    }

    public sealed class MauiApp(Dictionary<Type, Lazy<object>> services) : IServiceProvider
    {
        public static MauiAppBuilder CreateBuilder() => new();

        public IServiceProvider Services => this;

        object? IServiceProvider.GetService(Type serviceType) => services.TryGetValue(serviceType, out var service) ? service.Value : null;
    }
}

namespace Microsoft.Maui.Controls.Hosting
{
    using Microsoft.Maui.Hosting;

    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseMauiApp<TApp>(this MauiAppBuilder builder) where TApp : class, IApplication, new()
        {
            builder.Services[typeof(IApplication)] = () => new TApp();
            return builder;
        }
    }
}
