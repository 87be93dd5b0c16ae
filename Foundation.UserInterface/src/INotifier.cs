namespace BrariTia.NdtAssistant.Foundation.UserInterface
{
    /// <summary>
    /// Tells the user something that needs acknowledging, e.g. in an alert.
    /// </summary>
    public interface INotifier
    {
        void Notify(string title, string message);
    }
}
