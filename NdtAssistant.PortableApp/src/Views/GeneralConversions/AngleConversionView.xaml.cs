/*
 * Code-behind for the angle conversion XAML that exposes its injected view model as ViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AngleConversionView : TemplatedPage
    {
        public AngleConversionView(AngleConversionViewModel viewModel)
        {
            // Set before InitializeComponent so it already exists while the XAML content is built.
            ViewModel = viewModel;

            InitializeComponent();
        }

        public GeneralConversionViewModel<Foundation.QuantityValues.AngleUnit> ViewModel { get; }
    }
}
