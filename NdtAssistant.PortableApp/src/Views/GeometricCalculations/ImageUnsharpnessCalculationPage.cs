/*
 * Registers a navigable page for image unsharpness calculations. It passes its fixed identifier,
 * localized title and lifetime factory to the base page, and exposes the location of a help
 * document through IOfferHelp.
 */
using BrariTia.NdtAssistant.Localization;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.Foundation.DependencyInjection;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations
{
    public class ImageUnsharpnessCalculationPage : LifetimeAwarePage<ImageUnsharpnessCalculationView>, IOfferHelp
    {
        public const string Id = "ImageUnsharpnessCalculationPage";

        public ImageUnsharpnessCalculationPage(AppStrings strings,
            LifetimeFactory lifetimeFactory) :
            base(Id, strings.GeometryImageUnsharpness, lifetimeFactory)
        {
        }

        public string HelpUri { get; } =
            "local://BrariTia.NdtAssistant.Wiki.Geometric.ImageUnsharpness.md";
    }
}
