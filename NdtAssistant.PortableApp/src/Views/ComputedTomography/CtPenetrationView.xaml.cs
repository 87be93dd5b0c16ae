/*
 * Xamarin.Forms content view that takes its view model through the constructor and exposes it as a
 * read-only property.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.ComputedTomography
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CtPenetrationView : ContentView
    {
        public CtPenetrationView(CtPenetrationViewModel viewModel)
        {
            // Assigned before InitializeComponent, so ViewModel already holds the instance while
            // the XAML loads.
            ViewModel = viewModel;

            InitializeComponent();
        }

        public CtPenetrationViewModel ViewModel { get; }
    }
}
