/*
 * Lets a user pick a material and a thickness, then shows the tube voltage, filter, scintillator
 * and out-of-specification flag that the tube-voltage estimation use case reports for them. The
 * view model passes itself to the use case twice. InputImpl reads the current selection and
 * thickness, and OutputImpl writes each result back through the public setters, so each result
 * raises its own change notification. The use case reruns when SelectedMaterial or
 * MaterialThicknessInMilliMeters raises its notification. Nothing runs it at construction, so the
 * results keep their defaults until the first edit.
 */
using System.Collections.Generic;
using System.Linq;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;
using BrariTia.NdtAssistant.ComputedTomography.UseCase.Contracts;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.ComputedTomography
{
    public class CtPenetrationViewModel : NotificationObject
    {
        private readonly IEstimateTubeVoltageUseCase _useCase;
        private NamedValue<Material> _selectedMaterial;
        /// <summary>
        /// Starting thickness in millimetres; it reaches the use case only once a watched input
        /// changes.
        /// </summary>
        private double _materialThicknessInMilliMeters = 80;
        private double _maximumTubeVoltageInKiloVolts;
        private string _filter = string.Empty;
        private string _scintillator = string.Empty;
        private bool _isOutOfSpecification;

        public CtPenetrationViewModel(AppStrings strings, IEstimateTubeVoltageUseCase useCase)
        {
            _useCase = useCase;
            // ToList builds the material choices once from the Material enum, with names taken
            // from strings; First on the next line throws if the list is empty.
            SelectableMaterials = NamedValue.FromEnum<Material>(strings).ToList();
            // Assigns the field, not the property, so no notification is raised and the use case
            // does not run for this default.
            _selectedMaterial = SelectableMaterials.First();

            // Both registrations call ExecuteUseCase, so a change to either input recomputes every
            // output from the full current state.
            this.OnChangeOf(vm => vm.SelectedMaterial).Do(vm => vm.ExecuteUseCase());
            this.OnChangeOf(vm => vm.MaterialThicknessInMilliMeters).Do(vm => vm.ExecuteUseCase());
        }

        private void ExecuteUseCase()
        {
            // New adapters are made on each run and hold only this view model, so the use case
            // reads live values and its results land in the bound properties.
            _useCase.Execute(new InputImpl(this), new OutputImpl(this));
        }

        public IReadOnlyCollection<NamedValue<Material>> SelectableMaterials { get; }
        public NamedValue<Material> SelectedMaterial
        {
            get => _selectedMaterial;
            set
            {
                // No equality check: assigning the same material still notifies and reruns the use
                // case.
                _selectedMaterial = value;
                OnPropertyChanged(nameof(SelectedMaterial));
            }
        }
        public double MaterialThicknessInMilliMeters
        {
            get => _materialThicknessInMilliMeters;
            set
            {
                _materialThicknessInMilliMeters = value;
                OnPropertyChanged(nameof(MaterialThicknessInMilliMeters));
            }
        }
        public double MaximumTubeVoltageInKiloVolts
        {
            get => _maximumTubeVoltageInKiloVolts;
            set
            {
                _maximumTubeVoltageInKiloVolts = value;
                OnPropertyChanged(nameof(MaximumTubeVoltageInKiloVolts));
            }
        }
        public string Filter
        {
            get => _filter;
            set
            {
                _filter = value;
                OnPropertyChanged(nameof(Filter));
            }
        }
        public string Scintillator
        {
            get => _scintillator;
            set
            {
                _scintillator = value;
                OnPropertyChanged(nameof(Scintillator));
            }
        }
        public bool IsOutOfSpecification
        {
            get => _isOutOfSpecification;
            set
            {
                _isOutOfSpecification = value;
                OnPropertyChanged(nameof(IsOutOfSpecification));
            }
        }

        private class InputImpl : IEstimateTubeVoltageInput
        {

            private readonly CtPenetrationViewModel _vm;

            public InputImpl(CtPenetrationViewModel vm)
            {
                _vm = vm;
            }

            public Material GetMaterial()
            {
                return _vm.SelectedMaterial.Value;
            }

            public IQuantityValue<DistanceUnit> GetMaterialThickness()
            {
                // The thickness is always sent in millimetres; the default 80 becomes an 80 mm
                // DistanceValue.
                return new DistanceValue(_vm.MaterialThicknessInMilliMeters, DistanceUnit.MilliMeter);
            }
        }

        private class OutputImpl : IEstimateTubeVoltageOutput
        {
            private readonly CtPenetrationViewModel _vm;

            public OutputImpl(CtPenetrationViewModel vm)
            {
                _vm = vm;
            }

            public void SetTubeVoltage(IQuantityValue<VoltageUnit> tubeVoltage)
            {
                // The voltage is converted to kilovolts before it is stored, whatever unit the use
                // case used.
                _vm.MaximumTubeVoltageInKiloVolts = tubeVoltage.GetValueAs(VoltageUnit.KiloVolts);
            }

            public void SetScintillator(string scintillator)
            {
                _vm.Scintillator = scintillator;
            }

            public void SetFilter(string filter)
            {
                _vm.Filter = filter;
            }

            public void SetOutOfSpecification(bool isOutOfSpec)
            {
                _vm.IsOutOfSpecification = isOutOfSpec;
            }
        }
    }
}
