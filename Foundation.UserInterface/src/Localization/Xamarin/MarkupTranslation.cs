using System;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.Foundation.Localization.Xamarin
{
    /// <summary>
    /// Gives layouts the translated text of Key from the provider set at start; text resolved
    /// before that shows the key itself.
    /// </summary>
    public class MarkupTranslation : IMarkupExtension<string>
    {
        private static ITranslationStringProvider? _stringProvider;

        public string Key { get; set; } = string.Empty;

        public static void SetStringProvider(ITranslationStringProvider stringProvider)
        {
            _stringProvider = stringProvider;
        }

        public string ProvideValue(IServiceProvider serviceProvider)
        {
            return _stringProvider != null ? _stringProvider[Key] : Key;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
