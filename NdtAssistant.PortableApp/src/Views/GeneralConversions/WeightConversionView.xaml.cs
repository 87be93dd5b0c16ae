/*
 * Code-behind for the compiled weight conversion XAML, which takes its injected view model and
 * exposes it to the markup.
 */
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WeightConversionView
    {
        public WeightConversionView(WeightConversionViewModel viewModel)
        {
            ViewModel = viewModel;

            InitializeComponent();
        }

        /// <summary>
        /// The property is typed as the generic base view model rather than the concrete weight
        /// view model.
        /// </summary>
        public GeneralConversionViewModel<Foundation.QuantityValues.WeightUnit> ViewModel { get; }
    }
}
