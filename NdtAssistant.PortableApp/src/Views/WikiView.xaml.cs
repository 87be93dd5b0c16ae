/*
 * Hosts the wiki: a document browser view wraps the injected browser and opens a local Markdown
 * homepage. The browser is shared through the Browser property.
 */
namespace BrariTia.NdtAssistant.PortableApp.Views
{
    using System.Collections.Generic;
    using BrariTia.Foundation.DocumentBrowser;
    using BrariTia.Foundation.DocumentBrowser.Xamarin;
    using BrariTia.Foundation.DocumentBrowser.Xamarin.RenderStrategies;
    using BrariTia.NdtAssistant.Foundation.UserInterface;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WikiView : ContentView
    {
        /// <summary>
        /// The local scheme names an embedded resource rather than a network address.
        /// </summary>
        private const string HOMEPAGE_URI = "local://BrariTia.NdtAssistant.Wiki.Homepage.md";

        private readonly DocumentBrowser _documentBrowser;

        public WikiView(DocumentBrowser documentBrowser, IDispatcher dispatcher, IEnumerable<IRenderStrategy> renderStrategies)
        {
            // Set before the next line reads Browser, which would otherwise be null.
            _documentBrowser = documentBrowser;

            var documentBrowserView = new DocumentBrowserView(Browser, dispatcher, renderStrategies);
            documentBrowserView.ViewModel.HomePage = HOMEPAGE_URI;

            // Runs before the Content assignment, so the browser view replaces whatever the XAML
            // put there.
            InitializeComponent();

            Content = documentBrowserView;
        }

        public DocumentBrowser Browser => _documentBrowser;
    }
}
