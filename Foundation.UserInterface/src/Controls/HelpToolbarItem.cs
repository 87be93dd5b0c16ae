/*
 * Builds a toolbar button titled Help, with a help-circle glyph and a command that pushes helpUri.
 * The static handler is shared by every instance and read only on a press, so SetNavigationHandler
 * may run after construction but before the first press.
 */
using BrariTia.NdtAssistant.Foundation.UserInterface.MarkupExtensions;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.Controls
{
    /// <summary>
    /// A help button that opens its help address through the navigation handler set once at
    /// start.
    /// </summary>
    public class HelpToolbarItem : ToolbarItem
    {
        private static INavigationHandler? _navigationHandler;

        public HelpToolbarItem(string helpUri)
        {
            object? fontFamily = null;
            // If the app or the resource is missing, fontFamily stays null and the glyph gets no
            // font family.
            Application.Current?.Resources.TryGetValue("MaterialDesignIcons", out fontFamily);
            Text = "Help";
            IconImageSource = new FontImageSource
            {
                FontFamily = fontFamily as string,
                Glyph = FontIconGlyph.For("mdi-help-circle-outline")
            };
            Command = new AsyncCommand(_ => _navigationHandler!.PushAsync(helpUri));
        }

        public static void SetNavigationHandler(INavigationHandler navigationHandler)
        {
            _navigationHandler = navigationHandler;
        }
    }
}
