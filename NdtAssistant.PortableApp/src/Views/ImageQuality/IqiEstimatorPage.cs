/*
 * A page built on an IqiEstimatorView that hands its fixed id, the localized IqiEstimator string
 * and a lifetime factory to its base, and provides a help location.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Localization;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality
{
    public class IqiEstimatorPage : LifetimeAwarePage<IqiEstimatorView>, IOfferHelp, IPage
    {
        /// <summary>
        /// The same constant is passed to the base constructor, so code that refers to this Id
        /// matches the page's own id.
        /// </summary>
        public const string Id = "IqiEstimatorPage";

        public string HelpUri { get; } = "local://BrariTia.NdtAssistant.Wiki.Iqi.IqiEstimator.md";

        public IqiEstimatorPage(AppStrings strings, LifetimeFactory lifetimeFactory)
            : base(Id, strings.IqiEstimator, lifetimeFactory)
        {
        }        
    }
}
