/*
 * Contract for a language identified by its tag and comparable by value.
 */
using System;

namespace BrariTia.NdtAssistant.Foundation.Localization.Contracts
{
    public interface ILanguageIdentifier : IEquatable<ILanguageIdentifier>
    {
        string LanguageTag { get; }
    }
}
