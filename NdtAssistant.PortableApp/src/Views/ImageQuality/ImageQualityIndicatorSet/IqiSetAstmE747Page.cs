/*
 * Defines a navigable page for the ASTM E747 indicator set, titled from localized strings, whose
 * view comes from the supplied factory and which exposes a help document link.
 */
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
    public class IqiSetAstmE747Page : LazyPage<IqiSetAstmE747View>, IOfferHelp
    {
        /// <summary>
        /// The class name serves as the page identifier passed to the base.
        /// </summary>
        public const string Id = nameof(IqiSetAstmE747Page);

        public string HelpUri { get; } = "local://BrariTia.NdtAssistant.Wiki.Iqi.IqiSet.md";

        public IqiSetAstmE747Page(
            AppStrings strings,
            System.Func<IqiSetAstmE747View> viewFactory) : base(Id, strings.IqiAstmE747Title, viewFactory)
        {
        }
    }
}
