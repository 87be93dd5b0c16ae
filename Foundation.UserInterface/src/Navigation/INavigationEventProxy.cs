using System;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.Navigation
{
    /// <summary>
    /// Reports pages that were taken off the navigation stack.
    /// </summary>
    public interface INavigationEventProxy
    {
        event EventHandler<Page> PageClosed;
    }
}
