/*
 * Drives the computed tomography projection calculator: the user picks a detector array and a
 * magnification, and each change starts the calculation use case on a background task. InputImpl
 * gives the use case the current magnification and detector geometry, and OutputImpl writes the
 * voxel size, projection count and data size back into bindable properties. The detector list
 * starts with a custom 1024 by 1024 entry and is filled asynchronously from the detector provider.
 * Additions run on the main thread, and a lock shared with the binding engine guards the
 * collection.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.ComputedTomography.UseCase.Contracts;
using BrariTia.NdtAssistant.Devices.Domain.Contract;
using BrariTia.NdtAssistant.Entities;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace BrariTia.NdtAssistant.PortableApp.Views.ComputedTomography
{
    public class ProjectionCalculationViewModel : NotificationObject
    {
        private readonly ICalculateProjectionUseCase _useCase;
        private readonly IDetectorArrayProvider _ddaProvider;
        private readonly DBDetectorArray _customDetector;
        private DBDetectorArray _selectedDetectorArray;
        private double _effectiveVoxelSizeInMicroMeter;
        private int _numberOfProjections;
        private double _reconstructedDataSize;
        private readonly System.Collections.ObjectModel.ObservableCollection<DBDetectorArray> _selectableDetectorArrays;
        /// <summary>
        /// Synchronization object handed to the binding engine; the callback below locks on it
        /// before running any access to the collection.
        /// </summary>
        private readonly object _lock = new object ();
        /// <summary>
        /// Starting magnification, so the first calculation uses a factor of 2 until the user
        /// changes it.
        /// </summary>
        private double _magnification = 2;

        public ProjectionCalculationViewModel (AppStrings strings, ICalculateProjectionUseCase useCase, IDetectorArrayProvider ddaProvider)
        {
            _useCase = useCase;
            _ddaProvider = ddaProvider;
            _selectableDetectorArrays = new System.Collections.ObjectModel.ObservableCollection<DBDetectorArray>();
            // Fallback detector whose Guid.Empty id is what GetDetectorIdOrZero reports; its 127
            // µm pitch and 1024 by 1024 pixels are the values used when no preset is chosen.
            _customDetector = new DBDetectorArray
            {
                Id = Guid.Empty,
                Name = strings.CustomDetector,
                PixelPitchInMicroMeters = 127,
                VerticalPixelCount = 1024,
                HorizontalPixelCount = 1024
            };

            // Reading the property while the collection is still empty calls FetchDetectorArrays,
            // so the fetch starts here, before the custom entry is added.
            SelectableDetectorArrays.Add (_customDetector);
            // Set through the field, so no change notification is raised and the constructor
            // itself does not start a calculation.
            _selectedDetectorArray = SelectableDetectorArrays.First ();
            // Detectors are fetched on a background task (and added on the main thread); the binding
            // engine takes this lock before touching the collection.
            BindingBase.EnableCollectionSynchronization (SelectableDetectorArrays, _lock, (_, ctx, method, __) =>
            {
                lock (ctx)
                {
                    // A null access delegate has nothing to run, so the callback only takes and
                    // releases the lock.
                    if (method is null)
                        return;

                    method ();
                }
            });
            
            // Neither the selection nor the magnification setter compares old and new values, so
            // assigning the same detector or factor again still raises the notification these
            // reactions listen to.
            this.OnChangeOf<ProjectionCalculationViewModel, DBDetectorArray>(vm => vm.SelectedDetectorArray)
                .Do(vm => vm.ExecuteUseCase());

            this.OnChangeOf<ProjectionCalculationViewModel, double> (vm => vm.Magnification)
                .Do (vm => vm.ExecuteUseCase ());
        }

        public System.Collections.ObjectModel.ObservableCollection<DBDetectorArray> SelectableDetectorArrays
        {
            get
            {
                // An empty collection starts a fetch and is returned at once, so callers see the
                // fetched arrays only after they have been added on the main thread.
                if (!_selectableDetectorArrays.Any ())
                    FetchDetectorArrays ();

                return _selectableDetectorArrays;
            }
        }

        public double Magnification
        {
            get => _magnification;
            set
            {
                _magnification = value;
                OnPropertyChanged (nameof (Magnification));
            }
        }

        public DBDetectorArray SelectedDetectorArray
        {
            get => _selectedDetectorArray;
            set
            {
                _selectedDetectorArray = value;
                // IsDetectorPreset is derived from the selection, so it is announced together with
                // it.
                OnPropertyChanged (nameof (IsDetectorPreset));
                OnPropertyChanged (nameof (SelectedDetectorArray));
            }
        }

        /// <summary>
        /// True for any selection other than the custom detector instance, including a fetched
        /// preset.
        /// </summary>
        public bool IsDetectorPreset => SelectedDetectorArray != _customDetector;

        public double EffectiveVoxelSizeInMicroMeter
        {
            get => _effectiveVoxelSizeInMicroMeter;
            set
            {
                // Kept to two decimals for display; for example, 63.4567 is stored as 63.46.
                _effectiveVoxelSizeInMicroMeter = Math.Round (value, 2);
                OnPropertyChanged (nameof (EffectiveVoxelSizeInMicroMeter));
            }
        }

        public int NumberOfProjections
        {
            get => _numberOfProjections;
            set
            {
                _numberOfProjections = value;
                OnPropertyChanged (nameof (NumberOfProjections));
            }
        }

        public double ReconstructedDataSize
        {
            get => _reconstructedDataSize;
            set
            {
                _reconstructedDataSize = Math.Round (value, 2);
                OnPropertyChanged (nameof (ReconstructedDataSize));
            }
        }

        public void ExecuteUseCase ()
        {
            // Both wrappers read or write this view model's properties at the moment the use case
            // calls them, not when they are created.
            InputImpl input = new InputImpl (this);
            OutputImpl output = new OutputImpl (this);

            // The task is not awaited, so ExecuteUseCase returns at once and results arrive later
            // through OutputImpl.
            Task.Run (async () => await _useCase.ExecuteAsync(input, output));
        }

        public class InputImpl : ICalculateProjectionInput
        {
            public readonly ProjectionCalculationViewModel _vm;

            public InputImpl (ProjectionCalculationViewModel vm)
            {
                _vm = vm;
            }

            public double GetMagnification ()
            {
                return _vm.Magnification;
            }

            public IQuantityValue<DistanceUnit> GetPixelPitch ()
            {
                // The stored pitch is a plain number in micrometers and is wrapped with that unit
                // here.
                return new DistanceValue (_vm.SelectedDetectorArray.PixelPitchInMicroMeters, DistanceUnit.MicroMeter);
            }

            public Guid GetDetectorIdOrZero ()
            {
                // Guid.Empty when the custom detector is selected, otherwise the preset's own id.
                return _vm.SelectedDetectorArray.Id;
            }

            public int GetVerticalPixelCount ()
            {
                return _vm.SelectedDetectorArray.VerticalPixelCount;
            }

            public int GetHorizontalPixelCount ()
            {
                return _vm.SelectedDetectorArray.HorizontalPixelCount;
            }
        }

        public class OutputImpl : ICalculateProjectionOutput
        {
            public readonly ProjectionCalculationViewModel _vm;

            public OutputImpl (ProjectionCalculationViewModel vm)
            {
                _vm = vm;
            }

            public void SetEffectiveVoxelSize (IQuantityValue<DistanceUnit> voxelSize)
            {
                // Converted to micrometers first, then rounded to two places by the property
                // setter.
                _vm.EffectiveVoxelSizeInMicroMeter = voxelSize.GetValueAs (DistanceUnit.MicroMeter);
            }

            public void SetNumberOfProjections (int projections)
            {
                _vm.NumberOfProjections = projections;
            }

            public void SetReconstructedDataStorageSpace (IQuantityValue<DataUnit> size)
            {
                // Expressed in gigabytes, then rounded to two places by the property setter.
                _vm.ReconstructedDataSize = size.GetValueAs (DataUnit.GigaByte);
            }
        }

        /// <summary>
        /// Fetches on a worker thread and adds the results on the main thread, where the picker reads
        /// the collection.
        /// </summary>
        private void FetchDetectorArrays ()
        {
            // The collection is changed only on the main thread, which appends one entry per
            // fetched array after the entries already present.
            Task.Run (async () =>
            {
                var detectorArrays = await _ddaProvider.GetDetectorArraysAsync ();
                Device.BeginInvokeOnMainThread (() => detectorArrays.ForEach (i => _selectableDetectorArrays.Add (i)));
            });
        }
    }
}
