/*
 * Runs an ASTM E1742 image quality indicator lookup from a material thickness and unit, and shows
 * the results in inches. The constructor subscribes to changes of the two input properties, and
 * each change calls ExecuteUseCase. That call hands the use case two adapters over this view
 * model: InputImpl reads the current thickness and unit when asked, and OutputImpl writes the
 * specified thickness and the 1T, 2T and 4T results back into bindable properties, each of which
 * raises its own change notification.
 */
using System.Collections.Generic;
using System.Linq;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
    public class IqiSetAstmE1742ViewModel : NotificationObject
    {
        readonly ILookupIqiAstmE1742UseCase _useCase;

        double _result1T;
        double _result2T;
        double _result4T;

        NamedValue<DistanceUnit> _selectedThicknessUnit;

        double _materialThickness;
        double _specifiedThickness;

        public IqiSetAstmE1742ViewModel(ILookupIqiAstmE1742UseCase useCase)
        {
            _useCase = useCase;

            SelectableThicknessUnits = new List<NamedValue<DistanceUnit>>
            {
                NamedValue.FromEnum(DistanceUnit.Inch),
                NamedValue.FromEnum(DistanceUnit.MilliMeter)

            };
            // Inch is the default because it is first in the list; assigning the field rather than
            // the property raises no notification, so no lookup runs during construction.
            _selectedThicknessUnit = SelectableThicknessUnits.First();

            // Only MaterialThickness and SelectedThicknessUnit are watched, so when the output
            // adapter writes the result properties, the lookup does not run again.
            this.OnChangeOf(vm => vm.MaterialThickness)
                .Do(vm => vm.ExecuteUseCase());

            this.OnChangeOf(vm => vm.SelectedThicknessUnit)
                .Do(vm => vm.ExecuteUseCase());
        }

        public double MaterialThickness
        {
            get => _materialThickness;
            set { _materialThickness = value; OnPropertyChanged(); }
        }

        public IReadOnlyList<NamedValue<DistanceUnit>> SelectableThicknessUnits { get; }
        public NamedValue<DistanceUnit> SelectedThicknessUnit
        {
            get => _selectedThicknessUnit;
            set { _selectedThicknessUnit = value; OnPropertyChanged(); }
        }

        public double Result1T
        {
            get => _result1T;
            set { _result1T = value; OnPropertyChanged(); }
        }
        public double Result2T
        {
            get => _result2T;
            set { _result2T = value; OnPropertyChanged(); }
        }
        public double Result4T
        {
            get => _result4T;
            set { _result4T = value; OnPropertyChanged(); }
        }
        public double SpecifiedThickness
        {
            get => _specifiedThickness;
            set { _specifiedThickness = value; OnPropertyChanged(); }
        }

        private void ExecuteUseCase()
        {
            // Fresh adapters are built on every call; the input reads values at the moment the use
            // case asks for them, so it sees the latest thickness and unit.
            _useCase.Execute(new InputImpl(this), new OutputImpl(this));
        }

        class InputImpl : ILookupIqiAstmE1742Input
        {
            private readonly IqiSetAstmE1742ViewModel _vm;

            public InputImpl(IqiSetAstmE1742ViewModel vm)
            {
                _vm = vm;
            }

            public IQuantityValue<DistanceUnit> GetMaterialThickness()
            {
                // The raw number takes its meaning from the selected unit: 12.7 with MilliMeter is
                // 12.7 mm, while 12.7 with Inch is 12.7 in.
                return new DistanceValue(_vm.MaterialThickness, _vm.SelectedThicknessUnit.Value);
            }
        }

        class OutputImpl : ILookupIqiAstmE1742Output
        {
            private readonly IqiSetAstmE1742ViewModel _vm;

            public OutputImpl(IqiSetAstmE1742ViewModel vm)
            {
                _vm = vm;
            }

            public void SetAstm1742SpecifiedThickness(IQuantityValue<DistanceUnit> thickness)
            {
                // Outputs are always converted to inches whatever unit was selected, so a 12.7 mm
                // input still shows its results in inches.
                _vm.SpecifiedThickness = thickness.GetValueAs(DistanceUnit.Inch);
            }

            public void SetAstm17421T(IQuantityValue<DistanceUnit> T)
            {
                _vm.Result1T = T.GetValueAs(DistanceUnit.Inch);
            }

            public void SetAstm17422T(IQuantityValue<DistanceUnit> T)
            {
                _vm.Result2T = T.GetValueAs(DistanceUnit.Inch);
            }

            public void SetAstm17424T(IQuantityValue<DistanceUnit> T)
            {
                _vm.Result4T = T.GetValueAs(DistanceUnit.Inch);
            }
        }
    }
}
