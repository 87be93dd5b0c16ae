/*
 * Xamarin.Forms content view for the geometric unsharpness calculation, holding the
 * constructor-supplied view model in a read-only property.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeometricUnsharpnessCalculationView : ContentView
    {
        public GeometricUnsharpnessCalculationView(GeometricUnsharpnessCalculationViewModel viewModel)
        {
            // Set before InitializeComponent, so ViewModel is already available while the compiled
            // XAML loads.
            this.ViewModel = viewModel;

            InitializeComponent();
        }

        public GeometricUnsharpnessCalculationViewModel ViewModel { get; }
    }
}
