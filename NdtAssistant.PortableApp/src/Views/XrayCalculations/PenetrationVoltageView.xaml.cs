/*
 * Compiled Xamarin.Forms content view that takes its view model in the constructor and exposes it
 * through a read-only property.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.XrayCalculations
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PenetrationVoltageView : ContentView
    {
        public PenetrationVoltageView(PenetrationVoltageViewModel viewModel)
        {
            // Assigned before InitializeComponent, so the property already holds the view model
            // while the XAML content is built.
            ViewModel = viewModel;

            InitializeComponent();
        }

        public PenetrationVoltageViewModel ViewModel { get; }
    }
}
