using System;
using SpotClientApp.Resx;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp
{
    /// <summary>
    /// Gives the AppResources string named by Text. A key missing from AppResources throws, as a
    /// missing StaticResource does, so the page fails to load instead of showing no text.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension<string>
    {
        public string Text { get; set; }

        public string ProvideValue(IServiceProvider serviceProvider)
        {
            return AppResources.ResourceManager.GetString(Text, AppResources.Culture)
                ?? throw new ArgumentException($"No string '{Text}' in AppResources", nameof(Text));
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
