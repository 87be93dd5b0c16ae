using System;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.Foundation.Localization
{
    /// <summary>
    /// A language named by its tag, e.g. "en-US"; two identifiers with the same tag (ignoring case)
    /// are equal, so it can serve as a dictionary key.
    /// </summary>
    public class LanguageIdentifier : ILanguageIdentifier
    {
        public LanguageIdentifier(string languageTag)
        {
            LanguageTag = languageTag;
        }

        public string LanguageTag { get; }

        public bool Equals(ILanguageIdentifier? other)
        {
            return other != null && string.Equals(LanguageTag, other.LanguageTag, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object? obj) => Equals(obj as ILanguageIdentifier);

        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(LanguageTag);
    }
}
