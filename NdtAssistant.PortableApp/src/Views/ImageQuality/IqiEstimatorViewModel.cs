/*
 * Estimates image quality indicators for a material thickness under a chosen standard. The
 * constructor fills each pick list from an enum and selects its first entry. It then subscribes so
 * that every later change of thickness, standard, class, wall type or side reruns ExecuteUseCase.
 * That method clears ResultSet and calls the use case twice over adapters: an Input that reads the
 * view model's current values, and an Output that appends each reported element to ResultSet. The
 * standard and wall type setters also re-announce the flags that depend on them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Localization;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality
{
    public class IqiEstimatorViewModel : NotificationObject
    {
        private readonly AppStrings _strings;
        private readonly IEstimateIqilUseCase _estimateIqilUseCase;

        private NamedValue<IqiStandard> _selectedStandard;
        private NamedValue<IqiClass> _selectedIqiClass;
        private NamedValue<WallType> _selectedWallType;
        private NamedValue<Side> _selectedSide;

        /// <summary>
        /// Only the starting value. The constructor never calls ExecuteUseCase itself, so ResultSet
        /// stays empty until the first change.
        /// </summary>
        private double _materialThicknessInMm = 15.5;

        /// <summary>
        /// The header row has the same shape as result rows: the first argument is the "IQI" column
        /// and the second is the "Standard" column.
        /// </summary>
        public NamedValue<string> ResultHeader { get; } = new NamedValue<string>("IQI", "Standard");

        public IqiEstimatorViewModel(AppStrings strings, IEstimateIqilUseCase estimateIqilUseCase)
        {
            _strings = strings;
            _estimateIqilUseCase = estimateIqilUseCase;

            ResultSet = new ObservableCollection<NamedValue<string>>();

            // First() throws if the enum has no members. The default selection is the first
            // declared member, for example Api5l for the standard.
            SelectableStandards = NamedValue.FromEnum<IqiStandard>(strings).ToList();
            _selectedStandard = SelectableStandards.First();

            SelectableIqiClasses = NamedValue.FromEnum<IqiClass>(strings).ToList();
            _selectedIqiClass = SelectableIqiClasses.First();

            SelectableWallTypes = NamedValue.FromEnum<WallType>(strings).ToList();
            _selectedWallType = SelectableWallTypes.First();

            SelectableSides = NamedValue.FromEnum<Side>(strings).ToList();
            _selectedSide = SelectableSides.First();

            // Each handler reruns the whole estimate, even when the changed value is ignored by
            // the selected standard.
            this.OnChangeOf(vm => vm.MaterialThicknessInMm).Do(vm => vm.ExecuteUseCase());
            this.OnChangeOf(vm => vm.SelectedStandard).Do(vm => vm.ExecuteUseCase());
            this.OnChangeOf(vm => vm.SelectedIqiClass).Do(vm => vm.ExecuteUseCase());
            this.OnChangeOf(vm => vm.SelectedWallType).Do(vm => vm.ExecuteUseCase());
            this.OnChangeOf(vm => vm.SelectedSide).Do(vm => vm.ExecuteUseCase());
        }

        /// <summary>
        /// API 5L takes a weld thickness and the other standards take a wall thickness, so the
        /// label follows the standard.
        /// </summary>
        public string ThicknessTitle => SelectedStandard.Value == IqiStandard.Api5l ?
            _strings.WeldThicknessMm : _strings.WallThicknessMm;

        public double MaterialThicknessInMm
        {
            get => _materialThicknessInMm;
            set
            {
                // There is no equality check, so every assignment raises the notification.
                _materialThicknessInMm = value;
                OnPropertyChanged(nameof(MaterialThicknessInMm));
            }
        }

        public IReadOnlyList<NamedValue<IqiStandard>> SelectableStandards { get; }

        public NamedValue<IqiStandard> SelectedStandard
        {
            get => _selectedStandard;
            set
            {
                _selectedStandard = value;
                // IsClassSelectable, IsWallTypeSelectable, IsSideSelectable and ThicknessTitle are
                // all computed from SelectedStandard. Without these notifications, bound views
                // would keep stale values.
                OnPropertyChanged(nameof(IsClassSelectable));
                OnPropertyChanged(nameof(IsWallTypeSelectable));
                OnPropertyChanged(nameof(IsSideSelectable));
                OnPropertyChanged(nameof(ThicknessTitle));
                OnPropertyChanged(nameof(SelectedStandard));
            }
        }

        public IReadOnlyList<NamedValue<IqiClass>> SelectableIqiClasses { get; }

        public NamedValue<IqiClass> SelectedIqiClass
        {
            get => _selectedIqiClass;
            set
            {
                _selectedIqiClass = value;
                OnPropertyChanged(nameof(SelectedIqiClass));
            }
        }

        public IReadOnlyList<NamedValue<WallType>> SelectableWallTypes { get; }

        public NamedValue<WallType> SelectedWallType
        {
            get => _selectedWallType;
            set
            {
                _selectedWallType = value;
                // Side can only be picked for double walls under ISO 17636-2, so a wall type
                // change has to refresh that flag.
                OnPropertyChanged(nameof(IsSideSelectable));
                OnPropertyChanged(nameof(SelectedWallType));
            }
        }

        public IReadOnlyList<NamedValue<Side>> SelectableSides { get; }

        public NamedValue<Side> SelectedSide
        {
            get => _selectedSide;
            set
            {
                _selectedSide = value;
                OnPropertyChanged(nameof(SelectedSide));
            }
        }

        public ObservableCollection<NamedValue<string>> ResultSet { get; }

        /// <summary>
        /// Only the ISO standards use a class, so API 5L disables the class choice.
        /// </summary>
        public bool IsClassSelectable => SelectedStandard.Value == IqiStandard.Iso108937 ||
                                         SelectedStandard.Value == IqiStandard.Iso176362;

        public bool IsWallTypeSelectable => SelectedStandard.Value == IqiStandard.Iso176362;

        /// <summary>
        /// Example: ISO 17636-2 with DoubleWall gives true. ISO 10893-7 gives false whatever the
        /// wall type.
        /// </summary>
        public bool IsSideSelectable => SelectedStandard.Value == IqiStandard.Iso176362 &&
                                        SelectedWallType.Value == WallType.DoubleWall;

        private void ExecuteUseCase()
        {
            // Output only appends rows, so clearing first keeps earlier results from mixing with
            // new ones.
            ResultSet.Clear();
            switch (SelectedStandard.Value)
            {
                case IqiStandard.Api5l:
                    // The cast sets the input interface the call is made with. Each standard is
                    // therefore routed by the static type of the same Input object.
                    _estimateIqilUseCase.Execute((IEstimateIqiInput)new Input(this), new Output(this));
                    break;
                case IqiStandard.Iso108937:
                    _estimateIqilUseCase.Execute((IEstimateIqiIso108937Input)new Input(this), new Output(this));
                    break;
                case IqiStandard.Iso176362:
                    _estimateIqilUseCase.Execute((IEstimateIqiIso176362Input)new Input(this), new Output(this));
                    break;
                default:
                    // A new IqiStandard member without a case throws here, from inside the
                    // property change that triggered the run.
                    throw new NotImplementedException();
            }
        }

        private void AddIqiToResultSet(string iqiType, string iqiNo)
        {
            ResultSet.Add(new NamedValue<string>(iqiNo, iqiType));
        }

        public enum IqiStandard
        {
            [InvariantEnumMember("API 5L")]
            Api5l,
            
            [InvariantEnumMember("ISO 10893-7")]
            Iso108937,

            [InvariantEnumMember("ISO 17636-2")]
            Iso176362,
        }

        /// <summary>
        /// Implements all three input interfaces, so one object serves every case. Values are read
        /// from the view model when the use case asks for them, not copied at construction.
        /// </summary>
        private class Input : IEstimateIqiInput, IEstimateIqiIso108937Input, IEstimateIqiIso176362Input
        {
            private readonly IqiEstimatorViewModel _vm;

            private AppStrings _strings => _vm._strings;

            public Input(IqiEstimatorViewModel vm)
            {
                _vm = vm;
            }

            /// <summary>
            /// The thickness is always interpreted as millimetres; for example 15.5 becomes
            /// DistanceValue(15.5, MilliMeter).
            /// </summary>
            public IQuantityValue<DistanceUnit> GetWeldThickness() => new DistanceValue(_vm.MaterialThicknessInMm, DistanceUnit.MilliMeter);

            public IqiClass GetIqiClass() => _vm.SelectedIqiClass.Value;

            public WallType GetWallType() => _vm.SelectedWallType.Value;

            public Side GetSide() => _vm.SelectedSide.Value;
        }

        /// <summary>
        /// Forwards each element reported by the use case into the view model's ResultSet.
        /// </summary>
        private class Output : IEstimateIqiOutput
        {
            private readonly IqiEstimatorViewModel _vm;

            private AppStrings _strings => _vm._strings;

            public Output(IqiEstimatorViewModel vm)
            {
                _vm = vm;
            }

            /// <summary>
            /// AddIqiToResultSet puts the number first, so it lines up under the "IQI" header and
            /// the element string lines up under "Standard".
            /// </summary>
            public void AddIqiElement(string elementString, string elementNo) => _vm.AddIqiToResultSet(elementString, elementNo);
        }
    }
}
