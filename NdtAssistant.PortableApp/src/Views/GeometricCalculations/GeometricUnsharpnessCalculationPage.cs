/*
 * Page that hosts the geometric unsharpness calculation view under a fixed identifier and a
 * localized title, and offers help content.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations
{
    public class GeometricUnsharpnessCalculationPage : LifetimeAwarePage<GeometricUnsharpnessCalculationView>, IOfferHelp
    {
        public const string Id = "GeometricUnsharpnessCalculationPage";

        /// <summary>
        /// Help content the page exposes through IOfferHelp.
        /// </summary>
        public string HelpUri { get; } = "local://BrariTia.NdtAssistant.Wiki.Geometric.GeometricUnsharpness.md";

        /// <summary>
        /// Passes Id, the localized title and the lifetime factory to the base page.
        /// </summary>
        public GeometricUnsharpnessCalculationPage(AppStrings strings, LifetimeFactory lifetimeFactory)
            : base(Id, strings.GeometryGeometricUnsharpness, lifetimeFactory)
        {
        }
    }
}
