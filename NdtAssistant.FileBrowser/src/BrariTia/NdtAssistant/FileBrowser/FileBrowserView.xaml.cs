/*
 * Shows a file browser view model, navigating it home the first time the view is given a parent
 * and opening a list entry when it is selected.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BrariTia.NdtAssistant.FileBrowser.Contracts;

namespace BrariTia.NdtAssistant.FileBrowser
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FileBrowserView : ContentView
    {

        public FileBrowserView(FileBrowserViewModel fileBrowserViewModel)
        {
            ViewModel = fileBrowserViewModel;
            InitializeComponent();
        }

        private bool _initialized = false;

        protected override void OnParentSet()
        {
            base.OnParentSet();

            // OnParentSet can run again if the view is moved, so the flag keeps GoHome to the
            // first call.
            if (!_initialized)
            {
                _initialized = true;
                ViewModel.GoHome();
            }
        }

        public FileBrowserViewModel ViewModel { get; }

        private void OpenItem(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
                return;

            // Clearing the selection lets the same entry be picked again; the resulting
            // null-selection event is ignored by the check above.
            if (sender is ListView lv)
                lv.SelectedItem = null;

            if (e.SelectedItem is IFileSystemEntry fse && ViewModel.OpenCommand.CanExecute(fse))
                ViewModel.OpenCommand.Execute(fse);
        }
    }
}
