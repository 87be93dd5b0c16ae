/*
 * Chooses the first registered strategy whose DocumentType the document is an instance of, and
 * returns the view that strategy builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTia.Foundation.DocumentBrowser.Contracts;
using Xamarin.Forms;

namespace BrariTia.Foundation.DocumentBrowser.Xamarin
{
    /// <summary>
    /// Picks the render strategy registered for a document's type.
    /// </summary>
    public class DocumentRenderer
    {
        private readonly IEnumerable<IRenderStrategy> _renderStrategies;

        public DocumentRenderer(IEnumerable<IRenderStrategy> renderStrategies)
        {
            _renderStrategies = renderStrategies;
        }

        public View Render(IDocument document, DocumentBrowser browser)
        {
            // IsInstanceOfType also matches base types and interfaces, so list order matters: an
            // earlier strategy for a base type wins over a more specific one. No match throws,
            // naming the document's type.
            var strategy = _renderStrategies.FirstOrDefault(s => s.DocumentType.IsInstanceOfType(document))
                           ?? throw new NotSupportedException($"No render strategy for {document.GetType().Name}.");
            return strategy.Render(document, browser);
        }
    }
}
