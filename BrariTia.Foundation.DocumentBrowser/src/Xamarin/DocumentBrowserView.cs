/*
 * Builds the browser screen in code: a row of back, home and forward buttons, a bold title and a
 * content area, stacked vertically. The view creates its own view model from the browser,
 * dispatcher and render strategies and makes it the binding context. Each control gets its command
 * or value through a binding by property name, so the view itself holds no navigation logic.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace BrariTia.Foundation.DocumentBrowser.Xamarin
{
    /// <summary>
    /// Navigation bar, title and the rendered current document of a browser.
    /// </summary>
    public class DocumentBrowserView : ContentView
    {
        public DocumentBrowserView(DocumentBrowser browser, IDispatcher dispatcher, IEnumerable<IRenderStrategy> renderStrategies)
        {
            ViewModel = new DocumentBrowserViewModel(browser, dispatcher, new DocumentRenderer(renderStrategies));
            BindingContext = ViewModel;

            var back = new Button { Text = "Back" };
            back.SetBinding(Button.CommandProperty, nameof(DocumentBrowserViewModel.GoBackCommand));
            var home = new Button { Text = "Home" };
            home.SetBinding(Button.CommandProperty, nameof(DocumentBrowserViewModel.GoHomeCommand));
            var forward = new Button { Text = "Forward" };
            forward.SetBinding(Button.CommandProperty, nameof(DocumentBrowserViewModel.GoForwardCommand));
            var title = new Label { FontSize = 20, FontAttributes = FontAttributes.Bold, Margin = new Thickness(8, 0) };
            title.SetBinding(Label.TextProperty, nameof(DocumentBrowserViewModel.Title));
            var document = new ContentView { VerticalOptions = LayoutOptions.FillAndExpand };
            // ContentProperty is the static ContentView property inherited here. Binding it swaps
            // the inner view's content for whatever view the renderer produced last.
            document.SetBinding(ContentProperty, nameof(DocumentBrowserViewModel.Content));

            Content = new StackLayout
            {
                Children =
                {
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { back, home, forward } },
                    title,
                    document
                }
            };
        }

        /// <summary>
        /// Gives the owner access to the view model, for example to set HomePage after
        /// construction.
        /// </summary>
        public DocumentBrowserViewModel ViewModel { get; }
    }
}
