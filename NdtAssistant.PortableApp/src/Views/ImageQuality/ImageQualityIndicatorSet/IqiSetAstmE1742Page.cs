/*
 * Navigation page for the ASTM E1742 indicator set that also exposes the location of a help
 * document.
 */
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;
using System;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
    public class IqiSetAstmE1742Page : LazyPage<IqiSetAstmE1742View>, IOfferHelp
    {
        /// <summary>
        /// Page key, passed unchanged to the base constructor together with the localized title and
        /// the view factory.
        /// </summary>
        public const string Id = "IqiSetAstmE1742Page";

        public string HelpUri { get; } = "local://BrariTia.NdtAssistant.Wiki.Iqi.IqiSet.md";

        public IqiSetAstmE1742Page(AppStrings strings, Func<IqiSetAstmE1742View> viewFactory)
            : base(Id, strings.IqiAstmE1742Title, viewFactory)
        {
        }
    }
}
