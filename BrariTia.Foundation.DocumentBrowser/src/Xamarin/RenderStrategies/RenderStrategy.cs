using System;
using BrariTia.Foundation.DocumentBrowser.Contracts;
using Xamarin.Forms;

namespace BrariTia.Foundation.DocumentBrowser.Xamarin.RenderStrategies
{
    /// <summary>
    /// Common base of the renderers: the untyped call is forwarded to the typed one.
    /// </summary>
    public abstract class RenderStrategy<TDocument> : IRenderStrategy<TDocument> where TDocument : IDocument
    {
        public Type DocumentType => typeof(TDocument);

        public View Render(IDocument document, DocumentBrowser browser) => Render((TDocument)document, browser);

        public abstract View Render(TDocument document, DocumentBrowser browser);
    }
}
