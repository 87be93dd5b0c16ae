namespace BrariTia.Foundation.DocumentBrowser.Contracts
{
    /// <summary>
    /// Turns an address into a document; throws for an address it cannot open.
    /// </summary>
    public interface IContentResolver
    {
        IDocument Open(string resourceIdentifier);
    }
}
