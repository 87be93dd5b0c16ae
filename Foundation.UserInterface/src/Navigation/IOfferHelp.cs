namespace BrariTia.NdtAssistant.Foundation.UserInterface.Navigation
{
    /// <summary>
    /// A page with a help article; its page gets a help button that opens HelpUri.
    /// </summary>
    public interface IOfferHelp
    {
        string HelpUri { get; }
    }
}
