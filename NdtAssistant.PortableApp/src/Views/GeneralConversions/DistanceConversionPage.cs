/*
 * Makes the distance conversion a navigable page by passing its Id, the localized distance title
 * and the lifetime factory to LifetimeAwarePage for DistanceConversionView.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions
{
    public class DistanceConversionPage : LifetimeAwarePage<DistanceConversionView>
    {
        public DistanceConversionPage(AppStrings strings, LifetimeFactory lifetimeFactory) : base(Id, strings.CommonConversionsDistance, lifetimeFactory)
        {
        }

        /// <summary>
        /// Handed to the base constructor as the page identifier. Because it is const, it can be
        /// read without creating a page.
        /// </summary>
        public const string Id = "DistanceConversionPage";
    }
}
