/*
 * Defines a navigable page for the optimal magnification calculation, hosting
 * OptimalMagnificationView and pointing to a help document.
 */
using BrariTia.Foundation.DependencyInjection;

using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;


namespace BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations
{
    public class OptimalMagnificationPage :
        LifetimeAwarePage<OptimalMagnificationView>, IOfferHelp
    {
        public const string Id = nameof(OptimalMagnificationPage);

        public string HelpUri { get; } =
            "local://BrariTia.NdtAssistant.Wiki.Geometric.OptimalMagnification.md";

        /// <summary>
        /// The page title comes from the localized strings, and the constant Id also serves as the
        /// page identifier passed to the base class.
        /// </summary>
        public OptimalMagnificationPage(
            AppStrings strings,
            LifetimeFactory lifetimeFactory)
            : base(Id, strings.GeometryOptimalMagnification, lifetimeFactory)
        { }
    }
}
