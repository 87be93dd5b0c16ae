using System;
using Xamarin.Forms;

namespace BrariTia.Foundation.DocumentBrowser.Xamarin.RenderStrategies
{
    /// <summary>
    /// Hands the address to the system browser and shows it as a link that opens it again.
    /// </summary>
    public class ExternalWebRenderer : RenderStrategy<ExternalWebDocument>
    {
        public override View Render(ExternalWebDocument document, DocumentBrowser browser)
        {
            var uri = new Uri(document.Url);
            Device.OpenUri(uri);

            var link = new Label { Text = document.Url, TextDecorations = TextDecorations.Underline, Margin = new Thickness(8) };
            link.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => Device.OpenUri(uri)) });
            return link;
        }
    }
}
