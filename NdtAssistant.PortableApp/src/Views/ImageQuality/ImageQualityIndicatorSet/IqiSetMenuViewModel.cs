/*
 * Builds the IQI set menu from the view model's title and six entries. Each entry pairs a
 * localized standard name with an SVG icon and a command that pushes the matching IQI set page by
 * its Id.
 */
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.ImageResources;
using BrariTia.NdtAssistant.Localization;
using BrariTia.NdtAssistant.PortableApp.Navigation;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
    public class IqiSetMenuViewModel : MenuViewModel
    {
        /// <summary>
        /// Both dependencies are used only during construction. Every item's command captures
        /// navigation, so those commands keep using the handler supplied here.
        /// </summary>
        public IqiSetMenuViewModel(
            AppStrings strings,            
            INavigationHandler navigation)
            : base(strings.IqiSetTitle)
        {
            // The items are passed as one array in this order. Each command ignores its parameter,
            // so every invocation pushes the same page. E1025 and E1742 share the AstmHoleIqi.svg
            // icon, so only their titles distinguish them.
            AddItems(new[]
            {
                new FontIconMenuItem(
                    strings.IqiAstmE747Title,
                    NdtAssistantImages.ResourceUriOf(@"AstmWireIqi.svg"),
                    new AsyncCommand(_ => navigation.PushAsync(IqiSetAstmE747Page.Id))),
                new FontIconMenuItem(
                    strings.IqiIso192321Title,
                    NdtAssistantImages.ResourceUriOf(@"SingleWireIqi.svg"),
                    new AsyncCommand(_ => navigation.PushAsync(IqiSetIso192321Page.Id))),
                new FontIconMenuItem(
                    strings.IqiIso192322Title,
                    NdtAssistantImages.ResourceUriOf(@"HoleIqi.svg"),
                    new AsyncCommand(_ => navigation.PushAsync(IqiSetIso192322Page.Id))),
                new FontIconMenuItem(
                    strings.IqiIso192325Title,
                    NdtAssistantImages.ResourceUriOf(@"DuplexWireIqi.svg"),
                    new AsyncCommand(_ => navigation.PushAsync(IqiSetIso192325Page.Id))),
                new FontIconMenuItem(
                    strings.IqiAstmE1025Title,
                    NdtAssistantImages.ResourceUriOf(@"AstmHoleIqi.svg"),
                    new AsyncCommand(_ => navigation.PushAsync(IqiSetAstmE1025Page.Id))),
                new FontIconMenuItem(
                    strings.IqiAstmE1742Title,
                    NdtAssistantImages.ResourceUriOf(@"AstmHoleIqi.svg"),
                    new AsyncCommand(_ => navigation.PushAsync(IqiSetAstmE1742Page.Id))),
            });
        }
    }
}
