/*
 * Defines the page and view model for converting values between DistanceUnit members. The view
 * keeps the concrete view model it is given and exposes it before its XAML is built. The view
 * model chooses default units by index into the enum-derived list.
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
    public partial class DistanceConversionView : TemplatedPage
    {
        public DistanceConversionView(DistanceConversionViewModel viewModel)
        {
            // Set before InitializeComponent so bindings read during XAML loading find a view
            // model, because the property never raises a change notification.
            ViewModel = viewModel;
            InitializeComponent();

        }

        public DistanceConversionViewModel ViewModel { get; }
    }
    
    public class DistanceConversionViewModel : GeneralConversionViewModel<DistanceUnit>
    {
        private readonly AppStrings _strings;

        public DistanceConversionViewModel(AppStrings strings, IUnitConversionUseCase<DistanceUnit> useCase) : base(strings, useCase)
        {
            _strings = strings;
            // Positions follow DistanceUnit's declaration order, so at least seven members are
            // required. Each assignment raises a change notification that the base class watches.
            this.SelectedSourceUnit = this.SelectableUnits[3];
            this.SelectedTargetUnit = this.SelectableUnits[6];
        }

    }
}
