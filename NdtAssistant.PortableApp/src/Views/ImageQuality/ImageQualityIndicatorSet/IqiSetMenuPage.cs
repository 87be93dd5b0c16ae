/*
 * Declares the IQI set menu page. It receives a factory delegate for its menu view rather than a
 * built view, and passes that delegate to the base page along with its Id and localized title.
 */
using System;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
    public class IqiSetMenuPage : LazyPage<IqiSetMenuView>, IOfferHelp
    {
        public const string Id = "IqiSetMenuPage";

        public string HelpUri { get; } = "local://BrariTia.NdtAssistant.Wiki.Iqi.IqiSet.md";

        public IqiSetMenuPage(AppStrings strings, Func<IqiSetMenuView> viewFactory)
            : base(Id, strings.IqiSet, viewFactory)
        {   
        }
    }
}
