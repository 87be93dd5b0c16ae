/*
 * Converts an image quality indicator between three forms: a resolution in micrometres, a spatial
 * frequency in line pairs per millimetre, and a duplex number. The user picks one form as the
 * source. A change to the source value or to the source type runs the conversion use case. The use
 * case reads the source through InputImpl and writes results through OutputImpl into the other two
 * forms. Both adapters hold the view model itself, so they read the values current at each call.
 * OutputImpl only writes non-source properties, so the change handlers fired by those writes find
 * their guard false and start no further conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality
{
    public class ImageQualityIndicatorConverterViewModel : NotificationObject
    {
        /// <summary>
        /// Fallback entry for a duplex number returned by the use case that has no match in
        /// SelectableDuplexNos.
        /// </summary>
        private static readonly NamedValue<DuplexNoValues.DuplexNo> DUPLEX_OUT_OF_RANGE_ENTRY = new NamedValue<DuplexNoValues.DuplexNo>(DuplexNoValues.DuplexNo.D15plus, "D15+");

        private BrariTia.NdtAssistant.Foundation.UserInterface.NamedValue<IqiType> _selectedIqiSourceType;
        private BrariTia.NdtAssistant.Foundation.UserInterface.NamedValue<DuplexNoValues.DuplexNo> _selectedDuplexNo;
        private double _resolutionInMicroMeter;
        /// <summary>
        /// Starts at 1.25 while the resolution starts at 0; no conversion runs until one of the
        /// change handlers fires.
        /// </summary>
        private double _spatialFrequencyInLinePairsPerMilliMeter = 1.25d;
        private readonly IConvertImageQualityIndicatorUseCase _useCase;

        public ImageQualityIndicatorConverterViewModel(IConvertImageQualityIndicatorUseCase useCase, AppStrings strings)
        {
            _useCase = useCase;

            // Built by NamedValue.FromEnum over IqiType with localized names; the first entry
            // becomes the initial source by writing the field directly, so no notification or
            // conversion happens here.
            SelectableIqiSourceTypes = BrariTia.NdtAssistant.Foundation.UserInterface.NamedValue.FromEnum<IqiType>(strings).ToList();
            _selectedIqiSourceType = SelectableIqiSourceTypes.First();

            var selectableDuplexNos = new List<BrariTia.NdtAssistant.Foundation.UserInterface.NamedValue<DuplexNoValues.DuplexNo>>();
            var duplexNoValues = DuplexNoValues.ToDictionary();
            // Each dictionary item becomes one entry: the index is cast to the enum and labelled
            // one-based, so index 0 gives D1 and index 4 gives D5. This relies on the enum values
            // counting up from 0 in the same order.
            for (int dn = 0; dn < duplexNoValues.Count; dn++)
            {
                selectableDuplexNos.Add(new BrariTia.NdtAssistant.Foundation.UserInterface.NamedValue<DuplexNoValues.DuplexNo>((DuplexNoValues.DuplexNo)dn, $"D{dn + 1}"));
            }

            SelectableDuplexNos = selectableDuplexNos;
            _selectedDuplexNo = SelectableDuplexNos.First();

            // Each value handler reruns the conversion only when its property is the current
            // source, so writes made by OutputImpl to the other properties do not loop back into
            // the use case.
            this.OnChangeOf(vm => vm.ResolutionInMicroMeter).Do(vm =>
            {
                if (IsResolutionSelected)
                {
                    vm.ExecuteUseCase();
                }
            });
            this.OnChangeOf(vm => vm.SpatialFrequencyInLinePairsPerMilliMeter).Do(vm =>
            {
                if (IsFrequencySelected)
                {
                    vm.ExecuteUseCase();
                }
            });

            this.OnChangeOf(vm => vm.SelectedDuplexNo).Do(vm =>
            {
                if (IsDuplexSelected)
                {
                    vm.ExecuteUseCase();
                }
            });

            // A change of source type always reruns the conversion, recomputing the other two
            // forms from whatever value the new source currently holds.
            this.OnChangeOf(vm => vm.SelectedIqiSourceType).Do(vm => vm.ExecuteUseCase());
        }

        public double ResolutionInMicroMeter
        {
            get => _resolutionInMicroMeter;
            set
            {
                _resolutionInMicroMeter = value;
                OnPropertyChanged(nameof(ResolutionInMicroMeter));
            }
        }

        public double SpatialFrequencyInLinePairsPerMilliMeter
        {
            get => _spatialFrequencyInLinePairsPerMilliMeter;
            set
            {
                _spatialFrequencyInLinePairsPerMilliMeter = value;
                OnPropertyChanged(nameof(SpatialFrequencyInLinePairsPerMilliMeter));
            }
        }

        public BrariTia.NdtAssistant.Foundation.UserInterface.NamedValue<IqiType> SelectedIqiSourceType
        {
            get => _selectedIqiSourceType;
            set
            {
                _selectedIqiSourceType = value;
                // The three Is*Selected flags are raised before the notification for
                // SelectedIqiSourceType itself.
                OnIqiSourceTypeChanged();
                OnPropertyChanged(nameof(SelectedIqiSourceType));
            }
        }

        public IReadOnlyList<BrariTia.NdtAssistant.Foundation.UserInterface.NamedValue<IqiType>> SelectableIqiSourceTypes { get; }

        public BrariTia.NdtAssistant.Foundation.UserInterface.NamedValue<DuplexNoValues.DuplexNo> SelectedDuplexNo
        {
            get => _selectedDuplexNo;
            set
            {
                // Null writes are dropped and the previous entry is kept, so SelectedDuplexNo
                // stays non-null after construction.
                if (value is null)
                {
                    return;
                }

                _selectedDuplexNo = value;
                OnPropertyChanged(nameof(SelectedDuplexNo));
            }
        }

        public IReadOnlyList<BrariTia.NdtAssistant.Foundation.UserInterface.NamedValue<DuplexNoValues.DuplexNo>> SelectableDuplexNos { get; }


        public bool IsDuplexSelected => SelectedIqiSourceType.Value == IqiType.DuplexNo;

        public bool IsResolutionSelected => SelectedIqiSourceType.Value == IqiType.Resolution;

        public bool IsFrequencySelected => SelectedIqiSourceType.Value == IqiType.Frequency;

        /// <summary>
        /// Fresh adapters wrap this instance on every run; the use case pulls its inputs and pushes
        /// its results through them.
        /// </summary>
        private void ExecuteUseCase() => _useCase.Execute(new InputImpl(this), new OutputImpl(this));

        private void OnIqiSourceTypeChanged()
        {
            OnPropertyChanged(nameof(IsDuplexSelected));
            OnPropertyChanged(nameof(IsResolutionSelected));
            OnPropertyChanged(nameof(IsFrequencySelected));
        }

        private class InputImpl : IConvertImageQualityIndicatorInput
        {
            private readonly ImageQualityIndicatorConverterViewModel _vm;

            public InputImpl(ImageQualityIndicatorConverterViewModel vm)
            {
                _vm = vm;
            }

            public IqiType GetSourceFormat()
            {
                return _vm.SelectedIqiSourceType.Value;
            }

            public IQuantityValue<ImageResolutionUnit> GetSourceResolution()
            {
                // Only the two numeric sources map to a resolution value, each tagged with its
                // unit. Asking for a resolution while the source is a duplex number throws, so
                // GetSourceFormat has to be checked first.
                return (GetSourceFormat()) switch
                {
                    IqiType.Resolution => new ImageResolutionValue(_vm.ResolutionInMicroMeter, ImageResolutionUnit.ResolutionInMicrometer),
                    IqiType.Frequency => new ImageResolutionValue(_vm.SpatialFrequencyInLinePairsPerMilliMeter, ImageResolutionUnit.SpatialFrequencyInLinePairsPerMillimeter),
                    _ => throw new InvalidOperationException("Source format is DuplexNo.")
                };
            }

            /// <summary>
            /// Returns the current duplex selection's enum value whatever the source type is.
            /// </summary>
            public DuplexNoValues.DuplexNo GetSourceDuplexNo() => _vm.SelectedDuplexNo.Value;
        }

        private class OutputImpl : IConvertImageQualityIndicatorOutput
        {
            private readonly ImageQualityIndicatorConverterViewModel _vm;

            public OutputImpl(ImageQualityIndicatorConverterViewModel vm)
            {
                _vm = vm;
            }

            /// <summary>
            /// Converts the one quantity into both units and writes it into each numeric property
            /// that is not the source. With frequency as the source, only the micrometre value is
            /// set. With a duplex number as the source, both are set. The user's own input is never
            /// overwritten.
            /// </summary>
            public void SetTargetResolution(IQuantityValue<ImageResolutionUnit> resolution)
            {
                if (_vm.IsFrequencySelected || _vm.IsDuplexSelected)
                {
                    _vm.ResolutionInMicroMeter = resolution.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);
                }

                if (_vm.IsResolutionSelected || _vm.IsDuplexSelected)
                {
                    _vm.SpatialFrequencyInLinePairsPerMilliMeter = resolution.GetValueAs(ImageResolutionUnit.SpatialFrequencyInLinePairsPerMillimeter);
                }
            }

            /// <summary>
            /// Updates the duplex selection only when a numeric value is the source, leaving a
            /// user-chosen duplex number untouched.
            /// </summary>
            public void SetTargetDuplexNo(DuplexNoValues.DuplexNo duplexNo)
            {
                if (_vm.IsFrequencySelected || _vm.IsResolutionSelected)
                {
                    // A value with no matching listed entry yields null here and falls back to the
                    // D15+ entry, so the setter's null guard never discards the result.
                    _vm.SelectedDuplexNo = _vm.SelectableDuplexNos.SingleOrDefault(nv => nv.Value == duplexNo) ?? DUPLEX_OUT_OF_RANGE_ENTRY;
                }
            }
        }
    }
}
