/*
 * Navigation page that shows ProjectionCalculationView under a localized title and offers a help
 * document through IOfferHelp.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.PortableApp.Views.ComputedTomography
{
    public class ProjectionCalculationPage : LifetimeAwarePage<ProjectionCalculationView>, IOfferHelp
    {
        /// <summary>
        /// The same value is passed to the base constructor as the page identifier.
        /// </summary>
        public const string Id = "ProjectionCalculationPage";
        /// <summary>
        /// Resource path of the help text returned to IOfferHelp callers.
        /// </summary>
        public string HelpUri { get; } = "local://BrariTia.NdtAssistant.Wiki.ComputedTomography.ProjectionCalculations.md";

        public ProjectionCalculationPage(AppStrings strings, LifetimeFactory lifetimeFactory) : base(Id, strings.CtProjectionCalculationTitle, lifetimeFactory)
        {
        }
    }
}
