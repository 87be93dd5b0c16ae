/*
 * Content view whose layout comes entirely from its compiled XAML, which the constructor loads.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.FileBrowser
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StorageSelectionView : ContentView
    {
        public StorageSelectionView()
        {
            InitializeComponent();
        }
    }
}
