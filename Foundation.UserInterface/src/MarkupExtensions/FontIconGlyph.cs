using System;
using Plugin.Iconize;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.MarkupExtensions
{
    /// <summary>
    /// The glyph of an icon key such as "mdi-folder-open" in the registered icon fonts; an unknown
    /// key gives an empty string.
    /// </summary>
    public class FontIconGlyph : IMarkupExtension<string>
    {
        public string Icon { get; set; } = string.Empty;

        public static string For(string iconKey)
        {
            return Iconize.FindIconForKey(iconKey)?.Character.ToString() ?? string.Empty;
        }

        public string ProvideValue(IServiceProvider serviceProvider)
        {
            return For(Icon);
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
