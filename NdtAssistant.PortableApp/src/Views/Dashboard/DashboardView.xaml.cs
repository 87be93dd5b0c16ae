/*
 * Hosts the dashboard's compiled XAML layout and keeps the view model passed to its constructor.
 */
using BrariTia.NdtAssistant.Foundation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class DashboardView : ContentView
    {
        public DashboardView(DashboardViewModel viewModel)
        {
            // Assigned before InitializeComponent, since this property raises no change
            // notification for later readers.
            ViewModel = viewModel;
            InitializeComponent();
        }

        public DashboardViewModel ViewModel { get; }
    }
}
