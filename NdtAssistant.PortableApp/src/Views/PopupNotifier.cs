/*
 * Shows notifications as modal alerts on a single page, with a localized acknowledge button as the
 * only choice.
 */
namespace BrariTia.NdtAssistant.PortableApp.Views
{
    using BrariTia.NdtAssistant.Foundation.UserInterface;
    using BrariTia.NdtAssistant.Localization;
    using Xamarin.Forms;

    public class PopupNotifier : INotifier
    {
        private readonly Page _page;
        private readonly AppStrings _strings;

        public PopupNotifier(Page page, AppStrings strings)
        {
            _page = page;
            _strings = strings;
        }

        /// <summary>
        /// Returns to the caller once the alert is up, without waiting for the user to close it.
        /// </summary>
        public async void Notify(string title, string message)
        {
            await _page.DisplayAlert(title, message, _strings.DialogAcknowledge);
        }
    }
}
