/*
 * Event data for LanguageChangedEvent, holding the language passed to its constructor.
 */
using System;

namespace BrariTia.NdtAssistant.Foundation.Localization.Contracts
{
    public class LanguageChangedEventArgs : EventArgs
    {
        private readonly ILanguageIdentifier m_language;

        public LanguageChangedEventArgs(
            ILanguageIdentifier language)
        {
            m_language = language;
        }
    }
}
