/*
 * Keeps one language's strings in memory, keyed by translation key and loaded from an
 * ITranslationSource. The constructor picks the preferred language if the source offers it,
 * otherwise the first available one, and loads it. SetLanguage loads another language into the
 * same dictionary, then updates CurrentLanguage and raises LanguageChanged. Get and the indexer
 * look keys up in that dictionary, and GetEnumMemberName turns enum members into keys through
 * LocalizedEnumMemberAttribute.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.Foundation.Localization
{
    public class TranslationManager : ITranslationStringProvider, IChangeLanguage
    {
        private readonly ConcurrentDictionary<string, string> _translationStrings;
        private readonly ITranslationSource _translationSource;

        public TranslationManager(ITranslationSource translationSource, ILanguageIdentifier preferredLanguage)
        {
            _translationSource = translationSource;
            _translationStrings = new ConcurrentDictionary<string, string>();

            Verify.Assert(translationSource.GetAvailableLanguages().Any(), "Translation source is empty.");

            var languageToLoad = translationSource.ProvidesLanguage(preferredLanguage)
                ? preferredLanguage
                : translationSource.GetAvailableLanguages().First();

            CurrentLanguage = languageToLoad;

            SetLanguage(languageToLoad);
        }

        public ILanguageIdentifier CurrentLanguage { get; private set; }

        public event LanguageChangedEvent LanguageChanged;

        public string Get(string key)
        {
            Verify.AssertNotNullOrWhiteSpace(key, nameof(key));

            // An unknown key throws TranslationNotAvailableException instead of returning null or
            // the key itself.
            Verify.Assert<TranslationNotAvailableException>(_translationStrings.TryGetValue(key, out var value),
                "TranslationSource didn't provide translations for key " + key);

            return value;
        }

        public string GetEnumMemberName<TEnum>(TEnum enumMember) where TEnum : Enum
        {
            var enumType = typeof (TEnum);
            
            var name = Enum.GetName(enumType, enumMember);
            var memberInfo = enumType.GetMember(name).First(
                //Make sure the declaring type of the field/method etc. is the enum we are looking at.
                //This solves the problem caused when a member var has the same name as a member of the contained enum
                m => m.DeclaringType == enumType);

            var attributes =
                memberInfo.GetCustomAttributes(typeof(LocalizedEnumMemberAttribute), false);

            // Members without the attribute are not translated and return their invariant string.
            if (!(attributes.SingleOrDefault() is LocalizedEnumMemberAttribute localizedEnum)) 
                return enumMember.GetInvariantString();
            
            // An empty Key falls back to the member name as the key, so Color.Red marked with an
            // empty key looks up "Red".
            if (localizedEnum.Key.Any())
            {
                return Get(localizedEnum.Key);
            }
                    
            return Get(name);
        }

        public string this[string key] => Get(key);

        public void SetLanguage(ILanguageIdentifier language)
        {
            // Loading runs before CurrentLanguage changes and the event fires, so a failed load
            // leaves both untouched.
            LoadLanguage(language);
            CurrentLanguage = language;

            LanguageChanged?.Invoke(this, new LanguageChangedEventArgs(language));
        }

        private void LoadLanguage(ILanguageIdentifier language)
        {
            Verify.Assert<System.Collections.Generic.KeyNotFoundException>(_translationSource.ProvidesLanguage(language),
                "Translation source doesn't provide translation for language " + language.LanguageTag);

            using (var translationFile = _translationSource.OpenTranslation(language))
            {
                while (translationFile.Available())
                {
                    var translation = translationFile.Read();
                    // Rows with a repeated key overwrite earlier ones. The dictionary is never
                    // cleared, so keys missing from a newly loaded language keep the previous
                    // language's value.
                    _translationStrings.AddOrUpdate(translation.Key, translation.Value, (_, __) => translation.Value);
                }
            }
        }
    }
}
