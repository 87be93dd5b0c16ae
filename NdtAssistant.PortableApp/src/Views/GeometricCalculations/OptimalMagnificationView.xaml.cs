/*
 * Code-behind for a Xamarin.Forms content view: it takes its view model through the constructor,
 * keeps it read-only, then builds the compiled XAML layout.
 */
using BrariTia.NdtAssistant.Foundation.UserInterface.Controls;
using BrariTia.NdtAssistant.Foundation.UserInterface.MarkupExtensions;
using BrariTia.NdtAssistant.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OptimalMagnificationView : ContentView {

        public OptimalMagnificationView(OptimalMagnificationViewModel viewModel) {

            // Set before InitializeComponent, so ViewModel is already available while the XAML
            // content is built.
            this.ViewModel = viewModel;
            this.InitializeComponent();
        }

        /// <summary>
        /// Get-only, so the view model cannot be replaced after construction.
        /// </summary>
        public OptimalMagnificationViewModel ViewModel { get; }
    }
}
