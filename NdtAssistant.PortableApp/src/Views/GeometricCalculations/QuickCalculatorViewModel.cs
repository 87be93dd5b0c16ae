/*
 * Backs a quick geometry calculator: distances, focal spot and pixel pitch are edited in the view,
 * and each change reruns a quick-calculation use case that writes magnification and unsharpness
 * back into this view model. Both use cases read current values through InputImpl and report
 * through OutputImpl, adapters made fresh per run, so results land in the same bindable properties
 * the view shows. An optional optimal-magnification mode, toggled by CalculateMoptCommand, also
 * recomputes the focus-object distance when the focus-detector distance changes. Detector array
 * presets load lazily in the background, and choosing one sets the pixel pitch.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using BrariTia.NdtAssistant.Devices.Domain.Contract;
using BrariTia.NdtAssistant.Entities;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations
{
    public class QuickCalculatorViewModel : NotificationObject
    {
        private readonly IQuickCalculateUseCase _quickCalculateUseCase;
        private readonly ICalculateOptimalMagnificationUseCase _moptUseCase;
        private readonly IDetectorArrayProvider _detectorArrayRepository;
        private double _geometricMagnification;
        private double _imageUnsharpnessInMicroMeters;
        private double _geometricUnsharpnessInMicroMeters;
        private double _detectorUnsharpnessInMicroMeters;
        /// <summary>
        /// When true, a change of the focus-detector distance also reruns the optimal magnification
        /// calculation.
        /// </summary>
        private bool _useMopt;
        private readonly ObservableCollection<DBDetectorArray> _selectableDetectorArrays = new();
        /// <summary>
        /// Shared with the binding engine through EnableCollectionSynchronization, so collection
        /// access by bindings is serialized on this object.
        /// </summary>
        private readonly object _lock = new();

        public QuickCalculatorViewModel(
            IQuickCalculateUseCase quickCalculateUseCase,
            IDetectorArrayProvider detectorArrayRepository,
            ICalculateOptimalMagnificationUseCase moptUseCase)
        {
            _quickCalculateUseCase = quickCalculateUseCase;
            _detectorArrayRepository = detectorArrayRepository;
            _moptUseCase = moptUseCase;

            // Each input change reruns the quick calculation with the values current at that
            // moment.
            this.OnChangeOf(vm => vm.FocusObjectDistanceInMilliMeters)
                .Do(vm => vm.ExecuteUseCase());
            this.OnChangeOf(vm => vm.FocusDetectorDistanceInMilliMeters)
                .Do(vm =>
                {
                    vm.ExecuteUseCase();
                    // Only the focus-detector distance drives the optimal calculation; focal spot
                    // and pitch changes update the quick results but leave the optimal position
                    // until the next toggle or distance change.
                    if (UseMopt)
                        ExecuteMoptUseCase();
                });
            this.OnChangeOf(vm => vm.FocalSpotInMicroMeters)
                .Do(vm => vm.ExecuteUseCase());
            this.OnChangeOf(vm => vm.PixelPitchInMicroMeters)
                .Do(vm => vm.ExecuteUseCase());

            // The command flips UseMopt before each run, so it toggles the mode rather than only
            // computing.
            CalculateMoptCommand = new Command(_ =>
            {
                UseMopt = !UseMopt;
                ExecuteMoptUseCase();
            });

            // The presets are fetched on a background task (and added on the main thread); bindings
            // take this lock before touching the collection.
            BindingBase.EnableCollectionSynchronization(_selectableDetectorArrays, _lock, (_, context, method, __) =>
            {
                // context is the _lock passed above, so each collection operation the binding
                // engine asks for runs under that lock; a null method runs nothing.
                lock (context)
                {
                    method?.Invoke();
                }
            });
        }

        /// <summary>
        /// Starts at 500 mm, half the default focus-detector distance.
        /// </summary>
        private double _focusObjectDistanceInMilliMeters = 500;

        public double FocusObjectDistanceInMilliMeters
        {
            get => _focusObjectDistanceInMilliMeters;
            set
            {
                // Non-positive input is replaced by 1 mm rather than rejected, and other values
                // are rounded to three decimals: 0 becomes 1, 12.34567 becomes 12.346. The
                // notification fires even when the stored value is unchanged, which still reruns
                // the calculation.
                if (value <= 0)
                {
                    _focusObjectDistanceInMilliMeters = 1;
                }
                else
                {
                    _focusObjectDistanceInMilliMeters = Math.Round(value, 3);
                }
                OnPropertyChanged(nameof(FocusObjectDistanceInMilliMeters));
            }
        }

        private double _focusDetectorDistanceInMilliMeters = 1000;
        public double FocusDetectorDistanceInMilliMeters
        {
            get => _focusDetectorDistanceInMilliMeters;
            set
            {
                // Same clamping as the focus-object distance; nothing here compares the two, which
                // is left to SanitizeDistances.
                if (value <= 0)
                {
                    _focusDetectorDistanceInMilliMeters = 1;
                }
                else
                {
                    _focusDetectorDistanceInMilliMeters = Math.Round(value, 3);
                }
                OnPropertyChanged(nameof(FocusDetectorDistanceInMilliMeters));
            }
        }

        public double GeometricMagnification
        {
            get => _geometricMagnification;
            set
            {
                // Kept to two decimals: 2.3456 is stored as 2.35.
                _geometricMagnification = Math.Round(value, 2);
                OnPropertyChanged(nameof(GeometricMagnification));
            }
        }

        private double _pixelPitchInMicroMeters = 127;
        public double PixelPitchInMicroMeters
        {
            get => _pixelPitchInMicroMeters;
            set
            {
                // Unlike the distances, pitch and focal spot are stored as given, with no rounding
                // or clamping, and a change still reruns the quick calculation.
                _pixelPitchInMicroMeters = value;
                OnPropertyChanged(nameof(PixelPitchInMicroMeters));
            }
        }

        private double _focalSpotInMicroMeters = 400;
        public double FocalSpotInMicroMeters
        {
            get => _focalSpotInMicroMeters;
            set
            {
                _focalSpotInMicroMeters = value;
                OnPropertyChanged(nameof(FocalSpotInMicroMeters));
            }
        }

        public double ImageUnsharpnessInMicroMeters
        {
            get => _imageUnsharpnessInMicroMeters;
            set
            {
                // Values arrive already converted to micrometres by OutputImpl and are kept to
                // three decimals.
                _imageUnsharpnessInMicroMeters = Math.Round(value, 3);
                OnPropertyChanged(nameof(ImageUnsharpnessInMicroMeters));
            }
        }

        public double GeometricUnsharpnessInMicroMeters
        {
            get => _geometricUnsharpnessInMicroMeters;
            set
            {
                _geometricUnsharpnessInMicroMeters = Math.Round(value, 3);
                OnPropertyChanged(nameof(GeometricUnsharpnessInMicroMeters));
            }
        }

        public double DetectorUnsharpnessInMicroMeters
        {
            get => _detectorUnsharpnessInMicroMeters;
            set
            {
                _detectorUnsharpnessInMicroMeters = Math.Round(value, 3);
                OnPropertyChanged(nameof(DetectorUnsharpnessInMicroMeters));
            }
        }

        public bool UseMopt
        {
            get => _useMopt;
            set
            {
                _useMopt = value;
                OnPropertyChanged(nameof(UseMopt));
            }
        }

        public ObservableCollection<DBDetectorArray> SelectableDetectorArrays
        {
            get
            {
                // Reading the list starts the preset load whenever it is still empty; items arrive
                // later on the main thread, and each Add notifies the picker. A read before they
                // arrive starts another load.
                if (!_selectableDetectorArrays.Any())
                    FetchDetectorArrays();
                return _selectableDetectorArrays;
            }
        }

        /// <summary>
        /// Starts as an empty instance rather than null so the setter's Id comparison has something
        /// to compare against.
        /// </summary>
        private DBDetectorArray _selectedDetectorArray = new();
        public DBDetectorArray SelectedDetectorArray
        {
            get => _selectedDetectorArray;
            set
            {
                // Null picks and re-selecting an array with the same Id are ignored, so a manually
                // edited pitch is not overwritten.
                if (value is null || _selectedDetectorArray.Id == value.Id)
                    return;

                _selectedDetectorArray = value;
                // Copying the preset's pitch goes through the property, so its change reruns the
                // quick calculation.
                PixelPitchInMicroMeters = _selectedDetectorArray.PixelPitchInMicroMeters;
                OnPropertyChanged(nameof(SelectedDetectorArray));
            }
        }

        public ICommand CalculateMoptCommand { get; }

        public void SanitizeDistances()
        {
            // Keeps the object no farther than the detector: with FOD 1200 mm and FDD 1000 mm, FOD
            // becomes 1000, and that set reruns the calculation.
            if (FocusObjectDistanceInMilliMeters > FocusDetectorDistanceInMilliMeters)
                FocusObjectDistanceInMilliMeters = FocusDetectorDistanceInMilliMeters;
        }

        public void ExecuteUseCase()
        {
            // The adapters hold only a reference to this view model, so the use case sees whatever
            // values are current when it reads them.
            var input = new InputImpl(this);

            IQuickCalculateOutput output = new OutputImpl(this);

            _quickCalculateUseCase.Execute(input, output);
        }

        /// <summary>
        /// Computes the optimal position and leaves UseMopt as it is; the command toggles it, so the
        /// command's first call turns the mode on and computes, the next turns it off and still
        /// computes once more.
        /// </summary>
        public void ExecuteMoptUseCase()
        {
            var input = new InputImpl(this);

            ICalculateOptimalMagnificationOutput output = new OutputImpl(this);

            _moptUseCase.Execute(input, output);
        }

        private void FetchDetectorArrays()
        {
            _ = Task.Run(async () =>
            {
                // Fetched on a worker thread, added on the main thread, where the picker reads the
                // collection.
                var items = await _detectorArrayRepository.GetDetectorArraysAsync();

                // Presets are added one at a time, so the collection raises one change per item.
                Device.BeginInvokeOnMainThread(() => items.ForEach(i => _selectableDetectorArrays.Add(i)));
            });
        }

        /// <summary>
        /// Exposes the view model's current inputs to both use cases, tagging distances as
        /// millimetres and focal spot and pitch as micrometres so the use cases get units rather
        /// than bare numbers.
        /// </summary>
        private class InputImpl : IQuickCalculateInput, ICalculateOptimalMagnificationInput
        {
            private readonly QuickCalculatorViewModel _vm;

            public InputImpl(QuickCalculatorViewModel vm)
            {
                _vm = vm;
            }

            public IQuantityValue<DistanceUnit> GetFocusObjectDistance()
            {
                return new DistanceValue(_vm.FocusObjectDistanceInMilliMeters, DistanceUnit.MilliMeter);
            }

            public IQuantityValue<DistanceUnit> GetFocusDetectorDistance()
            {
                return new DistanceValue(_vm.FocusDetectorDistanceInMilliMeters, DistanceUnit.MilliMeter);
            }

            public OptimalMagnificationDefinition GetDefinition()
            {
                // Always FiveLps; nothing in this view model changes the criterion.
                return OptimalMagnificationDefinition.FiveLps;
            }

            public IQuantityValue<DistanceUnit> GetFocalSpot()
            {
                return new DistanceValue(_vm.FocalSpotInMicroMeters, DistanceUnit.MicroMeter);
            }

            public IQuantityValue<DistanceUnit> GetPixelPitch()
            {
                return new DistanceValue(_vm.PixelPitchInMicroMeters, DistanceUnit.MicroMeter);
            }
        }

        /// <summary>
        /// Writes use case results back through the view model's properties, so each result gets
        /// that property's rounding and change notification.
        /// </summary>
        private class OutputImpl : IQuickCalculateOutput, ICalculateOptimalMagnificationOutput
        {
            private readonly QuickCalculatorViewModel _vm;

            public OutputImpl(QuickCalculatorViewModel vm)
            {
                _vm = vm;
            }

            public void SetMagnification(double value)
            {
                _vm.GeometricMagnification = value;
            }

            public void SetOptimalMagnification(double m)
            {
            }

            public void SetImageUnsharpness(IQuantityValue<ImageResolutionUnit> value)
            {
                // Converted to micrometre resolution before storing, whatever unit the use case
                // reports in.
                _vm.ImageUnsharpnessInMicroMeters = value.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);
            }

            public void SetFocusObjectDistance(IQuantityValue<DistanceUnit> fod)
            {
                // Goes through the clamping setter, and the resulting change notification reruns
                // the quick calculation, so magnification and unsharpness follow the new position.
                _vm.FocusObjectDistanceInMilliMeters = fod.GetValueAs(DistanceUnit.MilliMeter);
            }

            public void SetGeometricUnsharpness(IQuantityValue<ImageResolutionUnit> value)
            {
                _vm.GeometricUnsharpnessInMicroMeters = value.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);
            }

            public void SetDetectorUnsharpness(IQuantityValue<ImageResolutionUnit> value)
            {
                _vm.DetectorUnsharpnessInMicroMeters = value.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);
            }

            void ICalculateOptimalMagnificationOutput.SetGeometricUnshaprpness(IQuantityValue<ImageResolutionUnit> geometricUnsharpness)
            {
            }
        }
    }
}
