namespace BrariTia.Foundation.DocumentBrowser.Contracts
{
    /// <summary>
    /// Anything the document browser can show; each kind is drawn by its own renderer.
    /// </summary>
    public interface IDocument
    {
        string Title { get; }
    }
}
