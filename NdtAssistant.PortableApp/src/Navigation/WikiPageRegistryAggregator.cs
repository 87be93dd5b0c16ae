using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.PortableApp.Views;

namespace BrariTia.NdtAssistant.PortableApp.Navigation
{
  /// <summary>
  /// This class exists only to ensure that all pages are registered at composition time.
  /// That way, the application works "out of the box" and pages can be opened
  /// via an intend without further manual configuration. The constructor will be called
  /// by the DI container on creation.
  /// </summary>
  public class WikiPageRegistryAggregator
  {

    /// <summary>
    /// Gives every embedded resource of the wiki assembly an intent that opens the single shared
    /// WikiPage.
    /// </summary>
    public WikiPageRegistryAggregator(INavigationHandler navigation, IPageRegistry registry, WikiPage wikiPage)
    {
      RegisterAllPages(navigation, registry, wikiPage);
    }

    public void RegisterAllPages(INavigationHandler navigation, IPageRegistry registry, WikiPage wikiPage)
    {
      var assy = typeof(Wiki.NdtWikiBootstrapper).Assembly;
      foreach (var resourceName in assy.GetManifestResourceNames())
      {
        var resourceIdentifier = "local://" + resourceName;
        registry.RegisterIntend(resourceIdentifier, () =>
        {
          // The target is set before pushing, so the page shows that resource when it appears.
          wikiPage.GoTo(resourceIdentifier);
          return navigation.PushAsync(wikiPage.Key);
        });
      }
    }
  }
}
