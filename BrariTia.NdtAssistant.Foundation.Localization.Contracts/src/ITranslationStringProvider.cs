/*
 * Contract for looking up translated strings by key or enum member in the current language,
 * raising an event when that language changes.
 */
using System;

namespace BrariTia.NdtAssistant.Foundation.Localization.Contracts
{
    public delegate void LanguageChangedEvent(object sender,
        LanguageChangedEventArgs args);

    public interface ITranslationStringProvider
    {
        ILanguageIdentifier CurrentLanguage { get; }

        string this[string key] { get; }

        string GetEnumMemberName<TEnum>(TEnum enumMember)
            where TEnum : Enum;

        event LanguageChangedEvent LanguageChanged;
    }
}
