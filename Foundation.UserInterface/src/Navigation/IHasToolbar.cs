using System.Collections.Generic;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.Navigation
{
    /// <summary>
    /// A view whose toolbar items the hosting page shows.
    /// </summary>
    public interface IHasToolbar
    {
        IList<ToolbarItem> ToolbarItems { get; }
    }
}
