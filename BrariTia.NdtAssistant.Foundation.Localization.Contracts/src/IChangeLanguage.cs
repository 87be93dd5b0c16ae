namespace BrariTia.NdtAssistant.Foundation.Localization.Contracts
{
    /// <summary>
    /// Switches the language that translated text is looked up in.
    /// </summary>
    public interface IChangeLanguage
    {
        void SetLanguage(ILanguageIdentifier language);
    }
}
