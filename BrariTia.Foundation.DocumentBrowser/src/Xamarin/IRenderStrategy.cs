using System;
using BrariTia.Foundation.DocumentBrowser.Contracts;
using Xamarin.Forms;

namespace BrariTia.Foundation.DocumentBrowser.Xamarin
{
    /// <summary>
    /// Draws one kind of document; links in the drawn view navigate the given browser.
    /// </summary>
    public interface IRenderStrategy
    {
        Type DocumentType { get; }

        View Render(IDocument document, DocumentBrowser browser);
    }

    public interface IRenderStrategy<in TDocument> : IRenderStrategy where TDocument : IDocument
    {
        View Render(TDocument document, DocumentBrowser browser);
    }
}
