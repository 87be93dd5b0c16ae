/*
 * Drives an X-ray tube voltage estimate: the user picks a material and a wall thickness in
 * millimetres, and the view model asks IEstimateTubeVoltageUseCase for a result. The constructor
 * wires changes to either input to ExecuteUseCase. ExecuteUseCase wraps the current values in an
 * InputImpl and passes an OutputImpl that writes back into bindable properties. The use case
 * reports through that output object: a voltage shown in kilovolts, an out-of-specification flag,
 * or an invalid-value message sent to the notifier.
 */
using System.Collections.Generic;
using System.Linq;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Localization;
using BrariTia.NdtAssistant.XrayCalculations.UseCase.Contracts;
using BrariTia.NdtAssistant.XrayStandards.Domain.Contracts;
using Material = BrariTia.NdtAssistant.XrayStandards.Domain.Contracts.Material;

namespace BrariTia.NdtAssistant.PortableApp.Views.XrayCalculations
{
    public class PenetrationVoltageViewModel : NotificationObject
    {
        private readonly IEstimateTubeVoltageUseCase _estimateTubeVoltageUseCase;
        private readonly INotifier _notifier;

        private double _estimatedTubeVoltage;
        private NamedValue<Material> _selectedMaterial;
        private bool _isOutOfSpecification;
        /// <summary>
        /// Starting thickness of 80 mm, held as a plain double; InputImpl turns it into a
        /// DistanceValue only when the use case runs.
        /// </summary>
        private double _wallThicknessInMilliMeter = 80;

        public PenetrationVoltageViewModel(IEstimateTubeVoltageUseCase estimateTubeVoltageUseCase, INotifier notifier, AppStrings strings)
        {
            _estimateTubeVoltageUseCase = estimateTubeVoltageUseCase;
            _notifier = notifier;

            SelectableMaterials = new List<NamedValue<Material>>(new[] { NamedValue.FromEnum(Material.Aluminium, strings), NamedValue.FromEnum(Material.Iron, strings) });
            // Aluminium is the default; it is assigned to the field, not the property, so no
            // change notification is raised before the subscriptions below exist.
            _selectedMaterial = SelectableMaterials.First();

            // The setters call OnPropertyChanged without comparing old and new values, so
            // re-assigning the same material or thickness also reruns the estimate.
            PropertyChangedExpression.OnChangeOf(this, vm => vm.SelectedMaterial).Do(vm => ExecuteUseCase());
            PropertyChangedExpression.OnChangeOf(this, vm => vm.WallThicknessInMilliMeter).Do(vm => ExecuteUseCase());
        }

        public IReadOnlyList<NamedValue<Material>> SelectableMaterials { get; }

        public NamedValue<Material> SelectedMaterial
        {
            get => _selectedMaterial;
            set
            {
                _selectedMaterial = value;
                OnPropertyChanged();
            }
        }

        public double WallThicknessInMilliMeter
        {
            get => _wallThicknessInMilliMeter;
            set
            {
                _wallThicknessInMilliMeter = value;
                OnPropertyChanged();
            }
        }

        public double EstimatedTubeVoltage
        {
            get => _estimatedTubeVoltage;
            set
            {
                _estimatedTubeVoltage = value;
                OnPropertyChanged();
            }
        }

        public bool IsOutOfSpecification
        {
            get => _isOutOfSpecification;
            set
            {
                _isOutOfSpecification = value;
                OnPropertyChanged();
            }
        }

        private void ExecuteUseCase()
        {
            // New input and output objects are made for each run; the input copies the material
            // and thickness in its constructor, so it holds the values as they were when this run
            // began.
            var input = new InputImpl(this);
            var output = new OutputImpl(this);

            _estimateTubeVoltageUseCase.Execute(input, output);
        }

        private void NotifyError(string message)
        {
            // The title is a fixed string, while the message text comes from the use case.
            _notifier.Notify("Error", message);
        }

        private class InputImpl : IEstimateTubeVoltageInput
        {
            public InputImpl(PenetrationVoltageViewModel viewModel)
            {
                Material = viewModel.SelectedMaterial.Value;
                // The thickness is always sent tagged as millimetres; for example, 80 becomes 80
                // mm.
                WallThickness = new DistanceValue(viewModel.WallThicknessInMilliMeter, DistanceUnit.MilliMeter);
            }

            public Material Material { get; }
            public DistanceValue WallThickness { get; }
        }

        private class OutputImpl : IEstimateTubeVoltageOutput
        {
            private readonly PenetrationVoltageViewModel _viewModel;

            public OutputImpl(PenetrationVoltageViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            public void SetTubeVoltage(IQuantityValue<VoltageUnit> value)
            {
                // The value is converted to kilovolts whatever unit the use case used, so
                // EstimatedTubeVoltage is always in kV.
                _viewModel.EstimatedTubeVoltage = value.GetValueAs(VoltageUnit.KiloVolts);
            }

            public void SetOutOfSpecification(bool isOutOfSpec)
            {
                _viewModel.IsOutOfSpecification = isOutOfSpec;
            }

            public void NotifyInvalidValue(string message)
            {
                // Goes through the view model because the notifier field is private to it.
                _viewModel.NotifyError(message);
            }
        }
    }
}
