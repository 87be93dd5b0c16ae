using BrariTia.NdtAssistant.Foundation.UserInterface.Controls;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.Navigation
{
    internal static class PageBuilder
    {
        /// <summary>
        /// A page is used as it is; any other view becomes the content of a ContentPage. The page
        /// gets the view's toolbar items and, for pages offering help, a help button.
        /// </summary>
        public static Page Build(IPage page, VisualElement view)
        {
            var result = view as Page ?? new ContentPage { Content = (View)view };
            if (string.IsNullOrEmpty(result.Title))
                result.Title = page.Title;

            if (view is IHasToolbar toolbar)
            {
                foreach (var item in toolbar.ToolbarItems)
                    result.ToolbarItems.Add(item);
            }

            if (page is IOfferHelp help)
                result.ToolbarItems.Add(new HelpToolbarItem(help.HelpUri));

            return result;
        }
    }
}
