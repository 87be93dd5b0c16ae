/*
 * Routes navigation by key: each key maps to an intend, a parameterless async action. PushAsync
 * runs the intend registered under a key and logs an error for an unknown key. RegisterPage makes
 * a page's intend push its view onto the navigation stack and records which page owns that view.
 * When the event proxy reports a popped view, that record is used to end the lifetime of a
 * lifetime-aware page, and then the record is removed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.PortableApp.Navigation
{
  public class PageController : INavigationHandler, IPageRegistry
  {
    private readonly ILogger _logger;
    private readonly INavigationEventProxy _navigationEventProxy;
    private readonly INavigation _navigator;
    private readonly IDictionary<VisualElement, IPage> _visualToPageMap;
    private readonly IDictionary<object, Func<Task>> _intendRegistry;

    public PageController(ILogger logger, INavigationEventProxy navigationEventProxy, INavigation navigator)
    {
      _logger = logger;
      _navigationEventProxy = navigationEventProxy;
      _navigator = navigator;

      // Subscribing in the constructor means views popped at any time after construction are torn
      // down.
      _navigationEventProxy.PageClosed += TearDownClosedPage;

      _visualToPageMap = new Dictionary<VisualElement, IPage>();
      _intendRegistry = new Dictionary<object, Func<Task>>();
    }

    public void RegisterPage(IPage page)
    {
      RegisterIntend(page.Key, async () => await OpenPage(page));
    }

    public void RegisterIntend(object key, Func<Task> action)
    {
      // Dictionary.Add throws on a duplicate key, so each key can be registered only once.
      _intendRegistry.Add(key, action);
    }

    public async Task PushAsync(object key)
    {
      _logger.LogInformation($"[{GetType().Name}] Opening page with key {key}.");

      if (_intendRegistry.TryGetValue(key, out var openIntend))
        await openIntend.Invoke();
      else
        _logger.LogError($"[{GetType().Name}] No navigation action registered with key {key}!");
    }

    public async Task PopAsync()
    {
      _logger.LogInformation($"[{GetType().Name}] Navigating backwards.");
      await _navigator.PopAsync();
    }

    private async Task OpenPage(IPage page)
    {
      var visual = page.View;
      // A view that already has a parent is treated as open, so pushing the same page again only
      // logs a warning and returns.
      if (visual.Parent != null)
      {
        _logger.LogWarning($"[{GetType().Name}] Page {page.Key} is already open. (Child of {visual?.Parent})");
        return;
      }

      // TryAdd keeps the first mapping if the view is somehow still recorded.
      _visualToPageMap.TryAdd(visual, page);

      await _navigator.PushAsync(visual);
    }

    private void TearDownClosedPage(object? sender, Page visual)
    {
      // Popped views that were not opened through this controller are ignored.
      if (_visualToPageMap.TryGetValue(visual, out var page))
      {
        _logger.LogInformation($"[{GetType().Name}] Page {page.Key} was closed.");

        if (page is ILifetimeAwarePage lifetimeAwarePage)
        {
          lifetimeAwarePage.EndLifetime();
          _logger.LogInformation($"[{GetType().Name}] Page {page.Key} disposed.");
        }

        // Removing the entry lets the view be opened and tracked again on its next push.
        _visualToPageMap.Remove(visual);
      }
    }
  }
}
