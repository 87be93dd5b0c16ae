/*
 * Draws a blank document as an empty ContentView and ignores the browser.
 */
using Xamarin.Forms;

namespace BrariTia.Foundation.DocumentBrowser.Xamarin.RenderStrategies
{
    public class BlankRenderer : RenderStrategy<BlankDocument>
    {
        public override View Render(BlankDocument document, DocumentBrowser browser) => new ContentView();
    }
}
