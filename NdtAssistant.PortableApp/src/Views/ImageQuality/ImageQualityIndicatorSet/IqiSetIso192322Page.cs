/*
 * Defines the page for the ISO 19232-2 indicator set, with a fixed id and a localized title.
 * LazyPage receives the view factory to build the view, and IOfferHelp points help at a bundled
 * wiki markdown resource.
 */
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
    public class IqiSetIso192322Page : LazyPage<IqiSetIso192322View>, IOfferHelp
    {
        public const string Id = "IqiSetIso192322Page";

        public string HelpUri { get; } = "local://BrariTia.NdtAssistant.Wiki.Iqi.IqiSet.md";

        public IqiSetIso192322Page(AppStrings strings, System.Func<IqiSetIso192322View> viewFactory)
            : base(
              id: Id,
              title: strings.IqiIso192322Title,
              viewFactory: viewFactory)
        {
        }
    }
}
