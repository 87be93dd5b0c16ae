namespace BrariTia.Foundation.DocumentBrowser.Contracts
{
    /// <summary>
    /// One entry of the browser history.
    /// </summary>
    public interface IHistoryStep
    {
        IDocument Document { get; }
    }
}
