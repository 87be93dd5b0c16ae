/*
 * Forwards a NavigationPage's Popped event as PageClosed, carrying the popped page. Nothing is
 * raised until Initialize has subscribed to a navigation page.
 */
using System;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.PortableApp.Navigation
{
  internal class NavigationEventProxy : INavigationEventProxy
  {
    public event EventHandler<Page> PageClosed;

    internal void Initialize(NavigationPage navigationPage)
    {
      navigationPage.Popped += NavigationPageOnPopped;
    }

    private void NavigationPageOnPopped(object? sender, NavigationEventArgs e)
    {
      PageClosed?.Invoke(this, e.Page);
    }
  }
}
