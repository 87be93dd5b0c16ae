using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.FileBrowser
{
    /// <summary>
    /// Page hosting the file browser; FileBrowserPathProvider opens it to let the user pick a file.
    /// </summary>
    public class FileBrowserPage : LifetimeAwarePage<FileBrowserView>
    {
        public const string Id = nameof(FileBrowserPage);

        public FileBrowserPage(AppStrings strings, LifetimeFactory lifetimeFactory) : base(Id, strings.FileBrowserTitle, lifetimeFactory)
        {
        }

        internal FileBrowserView GetView()
        {
            return (FileBrowserView)((ContentPage)this.View).Content;
        }
    }
}
