/*
 * Defines the quick geometry calculator page. It registers under a fixed Id, takes its title from
 * localized strings and hosts QuickCalculatorView with lifetimes from the injected factory.
 */
using Autofac;
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations
{
    public class QuickCalculatorPage : LifetimeAwarePage<QuickCalculatorView>, IOfferHelp, IPage
    {
        public const string Id = "QuickCalculatorPage";

        /// <summary>
        /// Help is read from a local markdown resource.
        /// </summary>
        public string HelpUri { get; } = "local://BrariTia.NdtAssistant.Wiki.Geometric.QuickCalculator.md";

        public QuickCalculatorPage(
            AppStrings strings,
            LifetimeFactory lifetimeFactory)
            : base(Id, strings.GeometryQuickCalculator, lifetimeFactory)
        {
        }
    }
}
