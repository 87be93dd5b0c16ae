/*
 * Notification object with only an empty constructor, so it declares no state of its own.
 */
using BrariTia.NdtAssistant.FileBrowser.Contracts;
using BrariTia.NdtAssistant.Foundation;

namespace BrariTia.NdtAssistant.FileBrowser
{
    public class StorageSelectionViewModel : NotificationObject
    {
        #region Constructor

        public StorageSelectionViewModel()
        {
        }

        #endregion
    }
}
