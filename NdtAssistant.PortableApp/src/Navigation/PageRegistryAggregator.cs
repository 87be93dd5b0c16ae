using System.Collections.Generic;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;

namespace BrariTia.NdtAssistant.PortableApp.Navigation
{
  /// <summary>
  /// This class exists only to ensure that all pages are registered at composition time.
  /// That way, the application works "out of the box" and pages can be opened
  /// via an intend without further manual configuration. The constructor will be called
  /// by the DI container on creation.
  /// </summary>
  public class PageRegistryAggregator
  {
    /// <summary>
    /// Every IPage the container resolves is registered here; two pages sharing a key make
    /// construction throw.
    /// </summary>
    public PageRegistryAggregator(IPageRegistry registry, IEnumerable<IPage> pages)
    {
      RegisterAllPages(registry, pages);
    }

    private void RegisterAllPages(IPageRegistry registry, IEnumerable<IPage> pages)
    {
      foreach (var page in pages)
        registry.RegisterPage(page);
    }
  }
}
