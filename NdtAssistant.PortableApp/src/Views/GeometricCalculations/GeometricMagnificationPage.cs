/*
 * Declares the geometric magnification page. It passes its constant Id, a localized title and the
 * lifetime factory to its base page, and it offers a help link.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations
{
    public class GeometricMagnificationPage : LifetimeAwarePage<GeometricMagnificationView>, IOfferHelp
    {
        public const string Id = "GeometricMagnificationPage";

        public string HelpUri { get; } = "local://BrariTia.NdtAssistant.Wiki.Geometric.GeometricMagnification.md";

        public GeometricMagnificationPage(AppStrings strings, LifetimeFactory lifetimeFactory)
            : base(Id, strings.GeometricMagnification, lifetimeFactory)
        {
        }
    }
}
