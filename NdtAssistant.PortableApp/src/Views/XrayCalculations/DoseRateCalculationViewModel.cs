/*
 * Backs a screen that estimates either the dose rate at a new distance or the minimum distance for
 * a dose rate limit, from a reference dose rate measured at a reference distance. Input properties
 * raise change notifications, and the handlers registered in the constructor call Execute, which
 * picks one of two use cases from the selected mode. Each use case gets adapter objects that read
 * the view model's current values in microsieverts per hour and meters, and write the result back
 * into NewDoseRate or NewDistanceInMeters.
 */
using System.Collections.Generic;
using System.Linq;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Localization;
using BrariTia.NdtAssistant.XrayCalculations.UseCase.Contracts;

namespace BrariTia.NdtAssistant.PortableApp.Views.XrayCalculations
{
    public class DoseRateCalculationViewModel : NotificationObject
    {
        /// <summary>
        /// DistanceToSource writes its result into NewDoseRate, and DoseRateLimit writes its result
        /// into NewDistanceInMeters, so a property is an input in one mode and the output in the
        /// other.
        /// </summary>
        public enum CalculationMode
        {
            DistanceToSource,
            DoseRateLimit
        }

        public DoseRateCalculationViewModel(
            IEstimateDoseRateWithDistanceFromSourceUseCase estimateDoseRateWithDistanceFromSourceUseCase,
            IEstimateMinimumDistanceForDoseRateLimitUseCase estimateMinimumDistanceForDoseRateLimitUseCase,
            AppStrings strings)
        {
            _estimateDoseRateWithDistanceFromSourceUseCase = estimateDoseRateWithDistanceFromSourceUseCase;
            _estimateMinimumDistanceForDoseRateLimitUseCase = estimateMinimumDistanceForDoseRateLimitUseCase;

            SelectableCalculationModes = new List<NamedValue<CalculationMode>>
            {
                new NamedValue<CalculationMode>(CalculationMode.DistanceToSource, strings.DoseRateDistanceToSource),
                new NamedValue<CalculationMode>(CalculationMode.DoseRateLimit, strings.DoseRateDoseRateLimit)
            };

            // The default mode is the first entry, DistanceToSource.
            _selectedCalculationMode = SelectableCalculationModes.First();

            // Reference values feed both use cases, so a change to them recomputes whatever mode
            // is active.
            this.OnChangeOf(vm => vm.ReferenceDistanceInMeters).Do(vm => vm.Execute());
            this.OnChangeOf(vm => vm.NewDistanceInMeters).Do(vm =>
            {
                // In DoseRateLimit mode the use case writes NewDistanceInMeters itself, which
                // raises this handler again; the check stops that result from starting another
                // calculation.
                if (IsModeDistanceToSource)
                {
                    vm.Execute();
                }
            });

            this.OnChangeOf(vm => vm.ReferenceDoseRate).Do(vm => vm.Execute());
            this.OnChangeOf(vm => vm.NewDoseRate).Do(vm =>
            {
                // This is the mirror of the guard above: in DistanceToSource mode NewDoseRate is
                // the output, so its own change must not trigger Execute.
                if (IsModeDoseRateLimit)
                {
                    vm.Execute();
                }
            });
            // A mode switch recomputes at once, so the field that just became the output is
            // refreshed. For example, switching to DoseRateLimit computes NewDistanceInMeters from
            // the current NewDoseRate.
            this.OnChangeOf(vm => vm.SelectedCalculationMode).Do(vm => vm.Execute());
        }

        public NamedValue<CalculationMode> SelectedCalculationMode
        {
            get => _selectedCalculationMode;
            // There is no equality check, so assigning the current mode again still notifies and
            // recomputes.
            set
            {
                _selectedCalculationMode = value;
                // The IsMode flags are raised before the mode's own notification. Bindings on them
                // are therefore updated before the Execute handler runs.
                OnPropertyChanged(nameof(IsModeDistanceToSource));
                OnPropertyChanged(nameof(IsModeDoseRateLimit));
                OnPropertyChanged();
            }
        }

        public IReadOnlyList<NamedValue<CalculationMode>> SelectableCalculationModes { get; }

        public double ReferenceDoseRate
        {
            get => _referenceDoseRate;
            set
            {
                _referenceDoseRate = value;
                OnPropertyChanged();
            }
        }

        public double ReferenceDistanceInMeters
        {
            get => _referenceDistanceInMeters;
            set
            {
                _referenceDistanceInMeters = value;
                OnPropertyChanged();
            }
        }

        public double NewDistanceInMeters
        {
            get => _newDistanceInMeters;
            set
            {
                _newDistanceInMeters = value;
                OnPropertyChanged();
            }
        }

        public double NewDoseRate
        {
            get => _newDoseRate;
            set
            {
                _newDoseRate = value;
                OnPropertyChanged();
            }
        }

        public bool IsModeDistanceToSource => SelectedCalculationMode.Value == CalculationMode.DistanceToSource; 

        public bool IsModeDoseRateLimit => SelectedCalculationMode.Value == CalculationMode.DoseRateLimit;

        private void Execute()
        {
            // There is no default branch, so a mode value outside the two cases leaves both
            // outputs unchanged.
            switch (SelectedCalculationMode.Value)
            {
                case CalculationMode.DistanceToSource:
                    ExecuteForDistanceToSource();
                    break;
                case CalculationMode.DoseRateLimit:
                    ExecuteForDoseRateLimit();
                    break;
            }
        }

        private void ExecuteForDistanceToSource()
        {
            // The adapters hold the view model rather than copies of its values, so the use case
            // reads the values as they are when it calls the getters.
            _estimateDoseRateWithDistanceFromSourceUseCase.Execute(
                input: new EstimateDoseRateInputImpl(this),
                output: new EstimateDoseRateOutputImpl(this));
        }

        private void ExecuteForDoseRateLimit()
        {
            _estimateMinimumDistanceForDoseRateLimitUseCase.Execute(
                input: new EstimateDistanceInputImpl(this),
                output: new EstimateDistanceOutputImpl(this)
            );
        }

        private readonly IEstimateDoseRateWithDistanceFromSourceUseCase _estimateDoseRateWithDistanceFromSourceUseCase;

        private readonly IEstimateMinimumDistanceForDoseRateLimitUseCase _estimateMinimumDistanceForDoseRateLimitUseCase;
        
		private double _newDoseRate;

		private NamedValue<CalculationMode> _selectedCalculationMode;

		/// <summary>
		/// The starting values are 100 µSv/h measured at 1 m, with 2 m as the distance to estimate
		/// for.
		/// </summary>
		private double _referenceDistanceInMeters = 1.0;

		private double _referenceDoseRate = 100.0;

		private double _newDistanceInMeters = 2.0;

        /// <summary>
        /// Exposes the view model's doubles as typed quantities, with the units fixed to µSv/h and
        /// meters. The sibling adapter below relies on the same units.
        /// </summary>
        private class EstimateDoseRateInputImpl : IEstimateDoseRateInput
        {
            private readonly DoseRateCalculationViewModel _vm;

            public EstimateDoseRateInputImpl(DoseRateCalculationViewModel vm)
            {
                _vm = vm;
            }

            public DoseRateValue GetReferenceDoseRate() => new DoseRateValue(_vm.ReferenceDoseRate, DoseRateUnit.MicrosievertPerHour);

            public DistanceValue GetReferenceDistance() => new DistanceValue(_vm.ReferenceDistanceInMeters, DistanceUnit.Meter);

            public DistanceValue GetNewDistance() => new DistanceValue(_vm.NewDistanceInMeters, DistanceUnit.Meter);
        }

        private class EstimateDistanceInputImpl : IEstimateDistanceInput
        {
            private readonly DoseRateCalculationViewModel _vm;

            public EstimateDistanceInputImpl(DoseRateCalculationViewModel vm)
            {
                _vm = vm;
            }

            public DoseRateValue GetReferenceDoseRate() => new DoseRateValue(_vm.ReferenceDoseRate, DoseRateUnit.MicrosievertPerHour);

            public DistanceValue GetReferenceDistance() => new DistanceValue(_vm.ReferenceDistanceInMeters, DistanceUnit.Meter);

            /// <summary>
            /// In this mode NewDoseRate holds the limit entered by the user, not a computed value.
            /// </summary>
            public DoseRateValue GetDoseRateLimit() => new DoseRateValue(_vm.NewDoseRate, DoseRateUnit.MicrosievertPerHour);
        }

        private class EstimateDoseRateOutputImpl : IEstimateDoseRateOutput
        {
            private readonly DoseRateCalculationViewModel _vm;

            public EstimateDoseRateOutputImpl(DoseRateCalculationViewModel vm)
            {
                _vm = vm;
            }

            /// <summary>
            /// The result is converted to µSv/h before it is stored. Assigning it goes through the
            /// NewDoseRate setter, so it raises a change notification and hits the mode guard in
            /// the constructor.
            /// </summary>
            public void SetEstimatedDoseRate(DoseRateValue doseRateValue) => _vm.NewDoseRate = doseRateValue.GetValueAs(DoseRateUnit.MicrosievertPerHour);
        }

        private class EstimateDistanceOutputImpl : IEstimateDistanceOutput
        {
            private readonly DoseRateCalculationViewModel _vm;

            public EstimateDistanceOutputImpl(DoseRateCalculationViewModel vm)
            {
                _vm = vm;
            }

            /// <summary>
            /// The distance is converted to meters. The assignment re-enters the
            /// NewDistanceInMeters handler, which skips Execute in this mode.
            /// </summary>
            public void SetMinimumDistance(IQuantityValue<DistanceUnit> distance) => _vm.NewDistanceInMeters = distance.GetValueAs(DistanceUnit.Meter);
        }
    }
}
