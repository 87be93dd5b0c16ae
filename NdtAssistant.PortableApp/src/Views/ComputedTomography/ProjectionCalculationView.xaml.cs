/*
 * Code-behind that stores the injected view model and reruns its calculation whenever detector
 * attributes change while no detector preset is selected.
 */
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace BrariTia.NdtAssistant.PortableApp.Views.ComputedTomography
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectionCalculationView : ContentView
    {
        public ProjectionCalculationView(ProjectionCalculationViewModel viewModel)
        {
            // Set before InitializeComponent so the property is already populated while the XAML
            // loads.
            ViewModel = viewModel;

            InitializeComponent();
        }


        public ProjectionCalculationViewModel ViewModel { get; }


        private void OnDetectorAttributesChanged(object sender, PropertyChangedEventArgs e)
        {
            // With a preset active, attribute changes trigger no recalculation here.
            if (!ViewModel.IsDetectorPreset)
            {
                ViewModel.ExecuteUseCase();
            }
        }
    }
}
