
/*
 * A Xamarin.Forms view built from compiled XAML that keeps the view model passed to its
 * constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageUnsharpnessCalculationView : ContentView
    {
        #region Constructors

        public ImageUnsharpnessCalculationView(ImageUnsharpnessCalculationViewModel viewModel)
        {
            // Assigned before InitializeComponent so anything the XAML reads from ViewModel while
            // loading finds the supplied instance, not null.
            this.ViewModel = viewModel;           
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get-only, so the view model cannot change after construction.
        /// </summary>
        public ImageUnsharpnessCalculationViewModel ViewModel { get; }

        #endregion
    }
}
