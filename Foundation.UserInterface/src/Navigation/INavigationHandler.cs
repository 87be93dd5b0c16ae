using System.Threading.Tasks;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.Navigation
{
    /// <summary>
    /// Opens what is registered under a key (a page id or a wiki address) and goes back.
    /// </summary>
    public interface INavigationHandler
    {
        Task PushAsync(object key);

        Task PopAsync();
    }
}
