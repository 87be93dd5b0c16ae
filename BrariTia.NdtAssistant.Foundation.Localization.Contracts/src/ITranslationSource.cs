/*
 * Contract for a supplier of translations that lists its languages and opens a stream of entries
 * for one of them.
 */
using System.Collections.Generic;

namespace BrariTia.NdtAssistant.Foundation.Localization.Contracts
{
    public interface ITranslationSource
    {
        IEnumerable<ILanguageIdentifier> GetAvailableLanguages();

        bool ProvidesLanguage(ILanguageIdentifier languageIdentifier);

        ITranslationSourceStream OpenTranslation(ILanguageIdentifier language);
    }
}
