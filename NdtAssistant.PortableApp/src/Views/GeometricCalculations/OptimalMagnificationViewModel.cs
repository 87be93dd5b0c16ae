/*
 * Computes the optimal radiographic magnification and the related unsharpness values for a view.
 * Users edit the focal spot, the pixel pitch, the focus-detector distance and a definition choice,
 * and each edit reruns the use case. ExecuteUseCase wraps the view model in two adapters.
 * InputImpl reads the current inputs as distances tagged with units, and OutputImpl converts the
 * returned quantities to micrometers or millimeters and writes them into the result properties.
 * Result setters round before storing and raise change notifications so bound views refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations
{
    public class OptimalMagnificationViewModel : NotificationObject
    {
        /// <summary>
        /// Calculation backend, called once per triggering change with freshly built adapters.
        /// </summary>
        private readonly ICalculateOptimalMagnificationUseCase _useCase;

        /// <summary>
        /// Inputs start at a 400 µm focal spot and a 200 µm pixel pitch. Like the focus-detector
        /// distance, they are stored unrounded and handed to the use case as entered.
        /// </summary>
        private double _focalSpotInMicroMeter = 400;

        private double _pixelPitchInMicroMeter = 200;

        /// <summary>
        /// Result fields hold 0 until a calculation writes them, since the constructor does not
        /// call ExecuteUseCase itself.
        /// </summary>
        private double _detectorUnsharpnessInMicroMeter;

        private double _optimalMagnification;

        private double _geometricUnsharpnessInMicroMeter;

        private double _imageUnsharpnessInMicroMeter;

        private double _focusDetectorDistanceInMilliMeter = 1000;

        private double _focusObjectDistanceInMilliMeter;

        private NamedValue<OptimalMagnificationDefinition> _selectedDefinition;

        public OptimalMagnificationViewModel(
            ICalculateOptimalMagnificationUseCase useCase,
            AppStrings strings)
        {
            _useCase = useCase;

            // Builds the selectable definitions from the enum with localized labels. First() below
            // throws if this yields an empty list.
            Definitions = NamedValue
                .FromEnum<OptimalMagnificationDefinition>(strings)
                .ToList();

            // Assigned to the field rather than the property, so no change notification is raised
            // before the handlers below are registered.
            _selectedDefinition = Definitions.First();

            // Only the four input properties are wired to rerun the calculation. Result properties
            // are not, so OutputImpl writing them cannot trigger ExecuteUseCase again.
            this.OnChangeOf(vm => vm.FocalSpotInMicroMeter).Do(vm => vm.ExecuteUseCase());
            this.OnChangeOf(vm => vm.PixelPitchInMicroMeter).Do(vm => vm.ExecuteUseCase());
            this.OnChangeOf(vm => vm.FocusDetectorDistanceInMilliMeter).Do(vm => vm.ExecuteUseCase());
            this.OnChangeOf(vm => vm.SelectedDefinition).Do(vm => vm.ExecuteUseCase());
        }

        public List<NamedValue<OptimalMagnificationDefinition>> Definitions { get; }

        public NamedValue<OptimalMagnificationDefinition> SelectedDefinition
        {
            get => _selectedDefinition;
            set
            {
                _selectedDefinition = value;
                OnPropertyChanged(nameof(SelectedDefinition));
            }
        }

        public double FocalSpotInMicroMeter
        {
            get => _focalSpotInMicroMeter;
            set
            {
                _focalSpotInMicroMeter = value;
                OnPropertyChanged(nameof(FocalSpotInMicroMeter));
            }
        }

        public double PixelPitchInMicroMeter
        {
            get => _pixelPitchInMicroMeter;
            set
            {
                _pixelPitchInMicroMeter = value;
                OnPropertyChanged(nameof(PixelPitchInMicroMeter));
            }
        }

        public double DetectorUnsharpnessInMicroMeter
        {
            get => _detectorUnsharpnessInMicroMeter;
            set
            {
                // Rounded to two decimals with Math.Round's default round-half-to-even rule, e.g.
                // 12.345678 becomes 12.35 and 0.125 becomes 0.12.
                _detectorUnsharpnessInMicroMeter = Math.Round(value, 2);
                OnPropertyChanged(nameof(DetectorUnsharpnessInMicroMeter));
            }
        }

        public double OptimalMagnification
        {
            get => _optimalMagnification;
            set
            {
                _optimalMagnification = Math.Round(value, 2);
                OnPropertyChanged(nameof(OptimalMagnification));
            }
        }

        public double GeometricUnsharpnessInMicroMeter
        {
            get => _geometricUnsharpnessInMicroMeter;
            set
            {
                _geometricUnsharpnessInMicroMeter = Math.Round(value, 2);
                OnPropertyChanged(nameof(GeometricUnsharpnessInMicroMeter));
            }
        }

        public double ImageUnsharpnessInMicroMeter
        {
            get => _imageUnsharpnessInMicroMeter;
            set
            {
                _imageUnsharpnessInMicroMeter = Math.Round(value, 2);
                OnPropertyChanged(nameof(ImageUnsharpnessInMicroMeter));
            }
        }

        public double FocusDetectorDistanceInMilliMeter
        {
            get => _focusDetectorDistanceInMilliMeter;
            set
            {
                _focusDetectorDistanceInMilliMeter = value;
                OnPropertyChanged(nameof(FocusDetectorDistanceInMilliMeter));
            }
        }

        public double FocusObjectDistanceInMilliMeter
        {
            get => _focusObjectDistanceInMilliMeter;
            set
            {
                // Kept to three decimals instead of two, so a computed 666.66666 mm is stored as
                // 666.667.
                _focusObjectDistanceInMilliMeter = Math.Round(value, 3);
                OnPropertyChanged(nameof(FocusObjectDistanceInMilliMeter));
            }
        }

        /// <summary>
        /// New adapters are built on every run. InputImpl reads the properties at the moment the
        /// use case asks for them, and OutputImpl pushes each result through the rounding setters,
        /// which notify the view.
        /// </summary>
        private void ExecuteUseCase()
        {
            var input = new InputImpl(this);
            var output = new OutputImpl(this);

            _useCase.Execute(input, output);
        }

        /// <summary>
        /// Presents the view-model inputs with explicit units: focal spot and pixel pitch in
        /// micrometers, focus-detector distance in millimeters.
        /// </summary>
        private class InputImpl : ICalculateOptimalMagnificationInput
        {
            private readonly OptimalMagnificationViewModel _vm;

            public InputImpl(OptimalMagnificationViewModel vm) => _vm = vm;

            public IQuantityValue<DistanceUnit> GetFocalSpot()
                => new DistanceValue(_vm.FocalSpotInMicroMeter, DistanceUnit.MicroMeter);

            public IQuantityValue<DistanceUnit> GetPixelPitch()
                => new DistanceValue(_vm.PixelPitchInMicroMeter, DistanceUnit.MicroMeter);

            public IQuantityValue<DistanceUnit> GetFocusDetectorDistance()
                => new DistanceValue(_vm.FocusDetectorDistanceInMilliMeter, DistanceUnit.MilliMeter);

            /// <summary>
            /// Returns the enum behind the selected entry. SelectedDefinition must be non-null when
            /// the use case runs.
            /// </summary>
            public OptimalMagnificationDefinition GetDefinition() => _vm.SelectedDefinition.Value;
        }

        /// <summary>
        /// Receives results and converts each one into the unit its target property stores before
        /// assigning it.
        /// </summary>
        private class OutputImpl : ICalculateOptimalMagnificationOutput
        {
            private readonly OptimalMagnificationViewModel _vm;

            public OutputImpl(OptimalMagnificationViewModel vm) => _vm = vm;

            /// <summary>
            /// GetValueAs converts whatever resolution unit the use case used into micrometers, so
            /// the setter rounds a µm value.
            /// </summary>
            public void SetDetectorUnsharpness(
                IQuantityValue<ImageResolutionUnit> ui) // µm
                => _vm.DetectorUnsharpnessInMicroMeter =
                    ui.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);

            /// <summary>
            /// Dimensionless ratio, stored without conversion but rounded to two decimals by the
            /// setter.
            /// </summary>
            public void SetOptimalMagnification(double m) => _vm.OptimalMagnification = m; // no dimension

            public void SetImageUnsharpness(
                IQuantityValue<ImageResolutionUnit> uim) // µm
                => _vm.ImageUnsharpnessInMicroMeter =
                    uim.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);

            public void SetGeometricUnshaprpness(
                IQuantityValue<ImageResolutionUnit> ug) // µm
                => _vm.GeometricUnsharpnessInMicroMeter =
                    ug.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);

            /// <summary>
            /// Converted to millimeters, then rounded to three decimals by the setter.
            /// </summary>
            public void SetFocusObjectDistance(IQuantityValue<DistanceUnit> fod) // mm
                => _vm.FocusObjectDistanceInMilliMeter = fod.GetValueAs(DistanceUnit.MilliMeter);
        }
    }
}
