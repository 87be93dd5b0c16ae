using Xamarin.Forms;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.Navigation
{
    /// <summary>
    /// A page that can be registered for navigation under its Key.
    /// </summary>
    public interface IPage
    {
        object Key { get; }

        string Title { get; }

        Page View { get; }
    }
}
