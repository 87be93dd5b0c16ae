/*
 * Document for an external web address, using the address as both its title and its URL.
 */
using BrariTia.Foundation.DocumentBrowser.Contracts;

namespace BrariTia.Foundation.DocumentBrowser
{
    public class ExternalWebDocument : IDocument
    {
        public ExternalWebDocument(string url)
        {
            Title = url;
            Url = url;
        }

        public string Title { get; }
        public string Url { get; }
    }
}
