/*
 * Defines the page and view model for converting values between DataUnit members. The page stores
 * the injected view model before building its XAML, and the view model picks default source and
 * target units by position in the unit list.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Localization;
using BrariTia.NdtAssistant.UnitConversion.UseCase.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DataConversionView : TemplatedPage
    {
        public DataConversionView(DataConversionViewModel viewModel)
        {
            // Assigned before InitializeComponent so bindings resolved while the XAML is built can
            // find it, because this get-only property raises no change notification.
            ViewModel = viewModel;
            InitializeComponent();
        }

        public GeneralConversionViewModel<DataUnit> ViewModel { get; }
    }

    public class DataConversionViewModel : GeneralConversionViewModel<DataUnit>
    {
        public DataConversionViewModel(AppStrings strings, IUnitConversionUseCase<DataUnit> useCase) :
            base(strings, useCase)
        {
            // Indices follow the enum's declaration order via NamedValue.FromEnum, so DataUnit
            // needs at least eight members or this throws ArgumentOutOfRangeException.
            this.SelectedSourceUnit = this.SelectableUnits[7];
            this.SelectedTargetUnit = this.SelectableUnits[5];
        }
    }
}
