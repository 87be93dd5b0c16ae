/*
 * Renders the document as an in-app WebView that loads its Url and stretches to fill the vertical
 * space.
 */
using Xamarin.Forms;

namespace BrariTia.Foundation.DocumentBrowser.Xamarin.RenderStrategies
{
    /// <summary>
    /// Shows the page inside the app.
    /// </summary>
    public class InternalWebRenderer : RenderStrategy<InternalWebDocument>
    {
        public override View Render(InternalWebDocument document, DocumentBrowser browser)
        {
            return new WebView
            {
                Source = new UrlWebViewSource { Url = document.Url },
                VerticalOptions = LayoutOptions.FillAndExpand
            };
        }
    }
}
