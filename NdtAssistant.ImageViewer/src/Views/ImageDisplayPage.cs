/*
 * Hosts an ImageDisplayView in a page registered under a fixed Id and titled from the localized
 * strings, forwards file-opening calls to that view, and names a help document.
 */
using System.Threading.Tasks;
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.ImageViewer.Views
{
    public class ImageDisplayPage : LifetimeAwarePage<ImageDisplayView>, IOfferHelp
    {
        public const string Id = "ImageDisplayPage";

        public string HelpUri => "local://BrariTia.NdtAssistant.Wiki.ImageViewer.ImageViewer.md";

        public ImageDisplayPage(LifetimeFactory lifetimeFactory, AppStrings strings) : base(Id, strings.ImageViewerTitle, lifetimeFactory)
        {
        }

        public void SuppressOpenFileDialog()
        {
            this.GetView().SuppressOpenFileDialog();
        }

        public async Task OpenImage(string path)
        {
            await this.GetView().OpenImage(path);
        }

        /// <summary>
        /// Requires View to be a ContentPage whose Content is an ImageDisplayView; any other type
        /// makes a cast throw.
        /// </summary>
        private ImageDisplayView GetView()
        {
            return (ImageDisplayView)((ContentPage)this.View).Content;
        }
    }
}
