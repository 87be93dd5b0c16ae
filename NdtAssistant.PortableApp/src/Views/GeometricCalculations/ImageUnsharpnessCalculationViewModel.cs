/*
 * Backs an image unsharpness calculator. Focal spot, geometric magnification and detector
 * resolution feed a use case, and its result lands in a rounded output property. The constructor
 * hooks each of the three inputs so that a change to it re-runs the use case. ExecuteUseCase wraps
 * the view model in two adapters: InputImpl reads the current property values when the use case
 * asks for them. OutputImpl writes the result back through the ImageUnsharpnessInMicroMeters
 * setter, which rounds it and raises the change notification.
 */
using System;
using System.Windows.Input;

using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;


namespace BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations
{
    public class ImageUnsharpnessCalculationViewModel
        : NotificationObject
    {
        private readonly ICalculateImageUnsharpnessUseCase _useCase;

        private double _imageUnsharpnessInMicroMeters;
        /// <summary>
        /// These defaults seed the inputs, but the result field stays 0 until one input changes,
        /// because nothing calls ExecuteUseCase at construction.
        /// </summary>
        private double _focalSpotInMicroMeters = 400.0;
        private double _geometricMagnification = 2.0;
        private double _spatialResulutionOfDetectorInMicroMeters = 400.0;

        public ImageUnsharpnessCalculationViewModel(
            ICalculateImageUnsharpnessUseCase useCase)
        {
            _useCase = useCase;

            // The command parameter must be a string holding a number, parsed with the current
            // culture; for example "400" sets the focal spot to 400, which then triggers a
            // recalculation through the hook below.
            SelectPresetCommand = new NotificationCommand(this,
                parameter => FocalSpotInMicroMeters = Double.Parse((string)parameter));

            PropertyChangedExpression.OnChangeOf(this, vm => vm.FocalSpotInMicroMeters)
                .Do(vm => vm.ExecuteUseCase());

            PropertyChangedExpression.OnChangeOf(this, vm => vm.GeometricMagnification)
                .Do(vm => vm.ExecuteUseCase());

            PropertyChangedExpression.OnChangeOf(this, vm => vm.SpatialResulutionOfDetectorInMicroMeters)
                .Do(vm => vm.ExecuteUseCase());
        }

        /// <summary>
        /// New adapters are built for each call and hold the view model itself, so the use case
        /// sees the property values as they are at the moment it reads them.
        /// </summary>
        private void ExecuteUseCase()
        {
            var input = new InputImpl(this);
            var output = new OutputImpl(this);

            _useCase.Execute(input, output);
        }

        public ICommand SelectPresetCommand { get; }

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

        public double SpatialResulutionOfDetectorInMicroMeters
        {
            get => _spatialResulutionOfDetectorInMicroMeters;
            set
            {
                _spatialResulutionOfDetectorInMicroMeters = value;
                OnPropertyChanged(nameof(SpatialResulutionOfDetectorInMicroMeters));
            }
        }

        public double ImageUnsharpnessInMicroMeters
        {
            get => _imageUnsharpnessInMicroMeters;
            set
            {
                // Rounds to two decimals using .NET's default round-half-to-even rule, so 565.6854
                // becomes 565.69 and 0.125 becomes 0.12.
                _imageUnsharpnessInMicroMeters = Math.Round(value, 2);
                OnPropertyChanged(nameof(ImageUnsharpnessInMicroMeters));
            }
        }

        private class InputImpl
            : ICalculateImageUnsharpnessInput
        {
            private readonly ImageUnsharpnessCalculationViewModel _vm;

            public InputImpl(ImageUnsharpnessCalculationViewModel vm)
            {
                _vm = vm;
            }

            public IQuantityValue<DistanceUnit> GetFocalSpot()
            {
                return new DistanceValue(_vm.FocalSpotInMicroMeters, DistanceUnit.MicroMeter);
            }

            public double GetGeometricMagnification()
            {
                return _vm.GeometricMagnification;
            }

            public IQuantityValue<ImageResolutionUnit> GetSpatialResolutionOfDetector()
            {
                return new ImageResolutionValue(
                    _vm.SpatialResulutionOfDetectorInMicroMeters,
                    ImageResolutionUnit.ResolutionInMicrometer);
            }
        }

        private class OutputImpl
            : ICalculateImageUnsharpnessOutput
        {
            private readonly ImageUnsharpnessCalculationViewModel _vm;

            public OutputImpl(ImageUnsharpnessCalculationViewModel vm)
            {
                _vm = vm;
            }

            public void SetImageUnsharpness(IQuantityValue<ImageResolutionUnit> value)
            {
                // Converts the result to micrometres whatever unit the use case returns it in, and
                // assigning through the property applies the rounding and the change notification.
                _vm.ImageUnsharpnessInMicroMeters = value.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);
            }
        }
    }
}
