/*
 * Loads the entry templates declared in XAML into this resource dictionary when constructed.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.FileBrowser
{
    public partial class FileListEntryTemplate : Xamarin.Forms.ResourceDictionary
    {
        public FileListEntryTemplate()
        {
            InitializeComponent();
        }
    }

}
