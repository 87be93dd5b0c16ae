/*
 * A Xamarin.Forms content view for dose rate calculations, built from compiled XAML, that keeps
 * the view model passed to its constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.XrayCalculations
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DoseRateCalculationView : ContentView
	{
        public DoseRateCalculationView(DoseRateCalculationViewModel viewModel)
        {
            // The view model is assigned before InitializeComponent, so it is already set while
            // the XAML content is being loaded.
            ViewModel = viewModel;

            InitializeComponent();
        }

        public DoseRateCalculationViewModel ViewModel { get; }
    }
}
