/*
 * Builds the top-level tools menu, titled from the localized strings and filled with the factory's
 * items.
 */
namespace BrariTia.NdtAssistant.PortableApp
{
    using BrariTia.NdtAssistant.Localization;
    using BrariTia.NdtAssistant.PortableApp.Navigation;

    public class MainMenuViewModel : MenuViewModel
    {
        public MainMenuViewModel(AppStrings strings, MainMenuFactory mainMenuFactory) : base(strings.AllToolsTitle)
        {
            AddItems(mainMenuFactory.GetMenuItems());
        }
    }
}
