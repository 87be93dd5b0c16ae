/*
 * Computes ASTM E1025 image quality indicator values for a material thickness given in millimetres
 * or inches. The constructor defaults the unit to millimetres and subscribes to changes of
 * thickness and unit. Each change runs ExecuteUseCase, which asks the injected standard for the
 * indicator number and the 1T value, then derives 2T and 4T. Results go through notifying setters
 * and stay at zero until the first input change.
 */
using System.Collections.Generic;
using System.Linq;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
    public class IqiSetAstmE1025ViewModel : NotificationObject
    {
        /// <summary>
        /// Both lookups in ExecuteUseCase go through this standard, so it is the only source of the
        /// results.
        /// </summary>
        private readonly AstmE1025Standard _astmE1025Standard;
        private double _result1T;
        private double _result2T;
        private double _result4T;
        private NamedValue<DistanceUnit> _selectedThicknessUnit;
        private double _materialThickness;
        private double _iqiNo;

        public IqiSetAstmE1025ViewModel(AstmE1025Standard astmE1025Standard)
        {
            _astmE1025Standard = astmE1025Standard;
            SelectableThicknessUnits = new List<NamedValue<DistanceUnit>>
                {
                    NamedValue.FromEnum(DistanceUnit.MilliMeter),
                    NamedValue.FromEnum(DistanceUnit.Inch)
                };
            // The field is assigned directly rather than through the property, so construction
            // raises no notification and runs no calculation; millimetres is the default because
            // it is listed first.
            _selectedThicknessUnit = SelectableThicknessUnits.First();

            // Both inputs are watched, so editing either one recomputes all four outputs from the
            // current thickness and unit pair.
            PropertyChangedExpression.OnChangeOf(this, vm => vm.MaterialThickness).Do(vm => vm.ExecuteUseCase());
            PropertyChangedExpression.OnChangeOf(this, vm => vm.SelectedThicknessUnit).Do(vm => vm.ExecuteUseCase());
        }

        private void ExecuteUseCase()
        {
            // Thickness and selected unit form one distance value for both lookups, but 1T is
            // converted to inches whatever the input unit, so a 10 mm entry still yields 1T in
            // inches.
            IqiNo = _astmE1025Standard.GetIndicatorNo(new DistanceValue(MaterialThickness, SelectedThicknessUnit.Value));
            Result1T = _astmE1025Standard.GetT(new DistanceValue(MaterialThickness, SelectedThicknessUnit.Value)).GetValueAs(DistanceUnit.Inch);
            // 2T and 4T are derived by doubling rather than looked up, so with 1T = 0.01 in they
            // become 0.02 in and 0.04 in, always in inches (as the view labels them).
            Result2T = 2 * Result1T;
            Result4T = 2 * Result2T;
        }

        public double MaterialThickness
        {
            get => _materialThickness;
            set
            {
                // There is no equality check, so assigning the same thickness again still raises
                // the notification that triggers the recalculation.
                _materialThickness = value;
                OnPropertyChanged(nameof(MaterialThickness));
            }
        }

        public IReadOnlyList<NamedValue<DistanceUnit>> SelectableThicknessUnits { get; }

        public NamedValue<DistanceUnit> SelectedThicknessUnit
        {
            get => _selectedThicknessUnit;
            set
            {
                _selectedThicknessUnit = value;
                OnPropertyChanged(nameof(SelectedThicknessUnit));
            }
        }

        public double Result1T
        {
            get => _result1T;
            set
            {
                _result1T = value;
                OnPropertyChanged(nameof(Result1T));
            }
        }

        public double Result2T
        {
            get => _result2T;
            set
            {
                _result2T = value;
                OnPropertyChanged(nameof(Result2T));
            }
        }

        public double Result4T
        {
            get => _result4T;
            set
            {
                _result4T = value;
                OnPropertyChanged(nameof(Result4T));
            }
        }
        
        public double IqiNo
        {
            get => _iqiNo;
            set
            {
                _iqiNo = value;
                OnPropertyChanged(nameof(IqiNo));
            }
        }
    }
}
