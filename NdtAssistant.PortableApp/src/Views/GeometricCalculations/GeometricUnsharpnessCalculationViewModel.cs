/*
 * Holds the focal spot size and geometric magnification for a geometric unsharpness screen, and
 * recomputes the result through an injected use case whenever either input changes. Selecting a
 * preset writes the focal spot, which raises a change notification that leads to ExecuteUseCase.
 * Each run wraps the view model in a new input adapter that reads the current values, and an
 * output adapter that writes the rounded result back into GeometricUnsharpnessInMicroMeters.
 */
using System;
using System.Windows.Input;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations
{
    public class GeometricUnsharpnessCalculationViewModel : NotificationObject
    {
        private readonly ICalculateGeometricUnsharpnessUseCase _useCase;

        public GeometricUnsharpnessCalculationViewModel(ICalculateGeometricUnsharpnessUseCase useCase)
        {
            _useCase = useCase;

            // The command parameter must be a string that holds a number, because it is cast to
            // string and then parsed. The assignment goes through the property setter, so the
            // change hooks registered below still fire.
            SelectPresetCommand = new NotificationCommand(this, parameter =>
            {
                FocalSpotInMicroMeters = double.Parse((string)parameter);
            });

            this.OnChangeOf(vm => vm.FocalSpotInMicroMeters)
                .Do(vm => vm.ExecuteUseCase());

            this.OnChangeOf(vm => vm.GeometricMagnification)
                .Do(vm => vm.ExecuteUseCase());
        }

        /// <summary>
        /// New adapters are created on every call, so the use case sees the values current at the
        /// time of the call rather than values captured at construction.
        /// </summary>
        public void ExecuteUseCase()
        {
            var input = new InputImpl(this);
            var output = new OutputImpl(this);

            _useCase.Execute(input, output);
        }

        public double FocalSpotInMicroMeters
        {
            get => _focalSpotInMicroMeters;
            set
            {
                _focalSpotInMicroMeters = value;
                OnPropertyChanged(nameof(FocalSpotInMicroMeters));
            }
        }

        public double GeometricMagnification
        {
            get => _geometricMagnification;
            set
            {
                _geometricMagnification = value;
                OnPropertyChanged(nameof(GeometricMagnification));
            }
        }

        public double GeometricUnsharpnessInMicroMeters
        {
            get => _geometricUnsharpnessInMicroMeters;
            set
            {
                // The value is rounded to two decimals before it is stored, so 12.3456 becomes
                // 12.35. The setter raises a change notification even when the value is unchanged.
                _geometricUnsharpnessInMicroMeters = Math.Round(value, 2);
                OnPropertyChanged(nameof(GeometricUnsharpnessInMicroMeters));
            }
        }

        public ICommand SelectPresetCommand { get; }

        private double _geometricUnsharpnessInMicroMeters;

        /// <summary>
        /// The starting inputs are a 400 micrometre focal spot and a magnification of 2.
        /// </summary>
        private double _focalSpotInMicroMeters = 400;
        private double _geometricMagnification = 2;

        private class InputImpl : ICalculateGeometricUnsharpnessUseCaseInput
        {
            private readonly GeometricUnsharpnessCalculationViewModel _vm;

            public InputImpl(GeometricUnsharpnessCalculationViewModel viewModel)
            {
                _vm = viewModel;
            }

            public IQuantityValue<DistanceUnit> GetFocalSpot()
            {
                // The raw number is wrapped in a distance quantity tagged as micrometres, so the
                // use case can convert it to whatever unit it needs.
                return new DistanceValue(_vm.FocalSpotInMicroMeters, DistanceUnit.MicroMeter);
            }

            public double GetGeometricMagnification()
            {
                // This reads the backing field directly, which gives the same value as the
                // GeometricMagnification property.
                return _vm._geometricMagnification;
            }
        }

        private class OutputImpl : ICalculateGeometricUnsharpnessUseCaseOutput
        {
            private readonly GeometricUnsharpnessCalculationViewModel _vm;

            public OutputImpl(GeometricUnsharpnessCalculationViewModel vm)
            {
                _vm = vm;
            }

            public void SetGeometricUnsharpness(IQuantityValue<ImageResolutionUnit> value)
            {
                // The result is read in micrometre resolution units, so the stored number matches
                // the unit named by the property.
                _vm.GeometricUnsharpnessInMicroMeters =
                    value.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);
            }
        }
    }
}
