/*
 * Weight conversion page that passes its identifier, the localized weight title and a lifetime
 * factory to its base page.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions
{
    public class WeightConversionPage : LifetimeAwarePage<WeightConversionView>
    {
        public const string Id = "WeightConversionPage";

        /// <summary>
        /// A LifetimeFactory goes to the base instead of a view factory, unlike the dashboard page,
        /// which receives a Func of its view.
        /// </summary>
        public WeightConversionPage(AppStrings strings, LifetimeFactory lifetimeFactory) 
            : base(Id, strings.CommonConversionsWeight, lifetimeFactory)
        {
        }
    }
}
