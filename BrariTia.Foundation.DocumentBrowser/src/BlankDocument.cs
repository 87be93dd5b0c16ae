/*
 * Fallback document with a fixed title, returned when the browser has no current page.
 */
namespace BrariTia.Foundation.DocumentBrowser
{
    public class BlankDocument : Contracts.IDocument
    {
        public string Title => "Blank document";
    }
}
