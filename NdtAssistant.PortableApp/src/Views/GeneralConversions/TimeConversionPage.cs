/*
 * Makes the time conversion a navigable page by passing its Id, the localized time title and the
 * lifetime factory to LifetimeAwarePage for TimeConversionView.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions
{
    public class TimeConversionPage : LifetimeAwarePage<TimeConversionView>
    {
        /// <summary>
        /// Handed to the base constructor as the page identifier, and readable without an instance.
        /// </summary>
        public const string Id = "TimeConversionView";

        public TimeConversionPage(AppStrings strings, LifetimeFactory lifetimeFactory)
            : base(Id, strings.CommonConversionsTime, lifetimeFactory)
        {
        }
    }
}
