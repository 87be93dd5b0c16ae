/*
 * Page with a fixed id that builds its IqiSetIso192321View through the given factory and provides
 * a help link.
 */
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
  public class IqiSetIso192321Page : LazyPage<IqiSetIso192321View>, IOfferHelp
  {
    /// <summary>
    /// Also passed to the base constructor as the page's id.
    /// </summary>
    public const string Id = "IqiSetIso192321Page";

    public string HelpUri { get; } = "local://BrariTia.NdtAssistant.Wiki.Iqi.IqiSet.md";

    public IqiSetIso192321Page(AppStrings strings, System.Func<IqiSetIso192321View> viewFactory)
        : base(Id, strings.IqiIso192321Title, viewFactory)
    {
    }
  }
}
