/*
 * Pairs a resolved document with the resource identifier it was opened from, forming one entry of
 * the browser's navigation history.
 */
using BrariTia.Foundation.DocumentBrowser.Contracts;

namespace BrariTia.Foundation.DocumentBrowser
{
    public class HistoryStep : IHistoryStep
    {
        private readonly string _resourceIdentifier;

        public HistoryStep(string resourceIdentifier, IDocument document)
        {
            _resourceIdentifier = resourceIdentifier;
            Document = document;
        }

        public IDocument Document { get; }
    }
}
