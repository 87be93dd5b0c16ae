/*
 * Lets markup name a translation by TranslationEnumKey; setting EnumKey stores its key string in
 * the inherited Key.
 */
using BrariTia.NdtAssistant.Foundation.Localization.Xamarin;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.Localization
{
    [ContentProperty("EnumKey")]
    public class MarkupAppString : MarkupTranslation
    {
        public TranslationEnumKey EnumKey
        {
            set => Key = TranslationKeys.FromEnumKey(value);
        }
    }
}
