/*
 * Holds the two distances of a geometric magnification calculation as bindable properties and
 * keeps the result in step with them. Each distance setter clamps its input between 1 and
 * FDD_MAX_MILLIMETERS, rounds it to whole millimetres and raises a change notification.
 * Subscriptions made in the constructor react to those notifications by running the use case. The
 * use case reads the distances through InputImpl and writes its result back through OutputImpl.
 */
using System;

using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations
{
    public class GeometricMagnificationViewModel : NotificationObject
    {
        /// <summary>
        /// Upper bound for both distance setters, and the larger of the two values FddLimit can
        /// return.
        /// </summary>
        public const double FDD_MAX_MILLIMETERS = 7000;

        private readonly ICalculateMagnificationUseCase _useCase;

        private double _geometricMagnification;
        /// <summary>
        /// Starting values; the magnification stays 0 until a distance is first set, because the
        /// constructor does not run the use case.
        /// </summary>
        private double _focusObjectDistanceInMilliMeters = 500;
        private double _focusDetectorDistanceInMilliMeters = 1000;

        public GeometricMagnificationViewModel(ICalculateMagnificationUseCase useCase)
        {
            _useCase = useCase;

            // FddLimit is computed from the detector distance and has no setter, so its change
            // notification is raised here whenever that distance changes.
            PropertyChangedExpression.OnChangeOf(this, (vm) => vm.FocusDetectorDistanceInMilliMeters)
                .Do(vm => OnPropertyChanged(nameof(FddLimit)));

            PropertyChangedExpression.OnChangeOf(this, (vm) => vm.FocusDetectorDistanceInMilliMeters)
                .Do(vm => vm.ExecuteUseCase());

            PropertyChangedExpression.OnChangeOf(this, (vm) => vm.FocusObjectDistanceInMilliMeters)
                .Do(vm => vm.ExecuteUseCase());
        }

        public double FocusObjectDistanceInMilliMeters
        {
            get => _focusObjectDistanceInMilliMeters;
            set
            {
                // Zero or negative input becomes 1 and input above the maximum becomes the
                // maximum, e.g. 9000 gives 7000; anything else is rounded, e.g. 612.6 gives 613.
                if (value <= 0)
                {
                    _focusObjectDistanceInMilliMeters = 1;
                }
                else if (value > FDD_MAX_MILLIMETERS)
                {
                    _focusObjectDistanceInMilliMeters = FDD_MAX_MILLIMETERS;
                }
                else
                {
                    _focusObjectDistanceInMilliMeters = Math.Round(value);
                }

                OnPropertyChanged(nameof(FocusObjectDistanceInMilliMeters));
            }
        }

        public double FocusDetectorDistanceInMilliMeters
        {
            get => _focusDetectorDistanceInMilliMeters;
            set
            {
                if (value <= 0)
                {
                    _focusDetectorDistanceInMilliMeters = 1;
                }
                else if (value > FDD_MAX_MILLIMETERS)
                {
                    _focusDetectorDistanceInMilliMeters = FDD_MAX_MILLIMETERS;
                }
                else
                {
                    _focusDetectorDistanceInMilliMeters = Math.Round(value);
                }

                OnPropertyChanged(nameof(FocusDetectorDistanceInMilliMeters));
            }
        }

        public double GeometricMagnification
        {
            get => _geometricMagnification;
            set
            {
                // Kept to two decimal places, e.g. 2.3456 is stored as 2.35.
                _geometricMagnification = Math.Round(value, 2);
                OnPropertyChanged(nameof(GeometricMagnification));
            }
        }

        /// <summary>
        /// Gives 2000 while the detector distance is at most 2000, e.g. 1500 gives 2000; above
        /// that, e.g. 2500, it gives 7000.
        /// </summary>
        public double FddLimit => FocusDetectorDistanceInMilliMeters <= 2000 ? 2000 : FDD_MAX_MILLIMETERS;

        private void ExecuteUseCase()
        {
            // New adapters are made on each run and hold this view model, so the use case reads
            // the current distances and its result goes straight into GeometricMagnification.
            var input = new InputImpl(this);
            var output = new OutputImpl(this);

            _useCase.Execute(input, output);
        }

        private class InputImpl : ICalculateMagnificationInput
        {
            private readonly GeometricMagnificationViewModel _vm;

            public InputImpl(GeometricMagnificationViewModel vm) => _vm = vm;

            public IQuantityValue<DistanceUnit> GetFocusObjectDistance() => new DistanceValue(_vm.FocusObjectDistanceInMilliMeters, DistanceUnit.MilliMeter);

            public IQuantityValue<DistanceUnit> GetFocusDetectorDistance() => new DistanceValue(_vm.FocusDetectorDistanceInMilliMeters, DistanceUnit.MilliMeter);
        }

        private class OutputImpl : ICalculateMagnificationOutput
        {
            private readonly GeometricMagnificationViewModel _vm;

            public OutputImpl(GeometricMagnificationViewModel vm) => _vm = vm;

            public void SetGeometricMagnification(double magnification) => _vm.GeometricMagnification = magnification;
        }
    }
}
