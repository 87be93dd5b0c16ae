/*
 * Code-behind for the compiled time conversion XAML, which takes its injected view model and
 * exposes it to the markup.
 */
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeConversionView
    {
        public TimeConversionView(TimeConversionViewModel viewModel)
        {
            ViewModel = viewModel;

            // ViewModel is assigned before this call, so it is already set while the markup loads.
            InitializeComponent();
        }

        public GeneralConversionViewModel<Foundation.QuantityValues.TimeUnit> ViewModel { get; }
    }
}
