/*
 * Lets the user pick one ISO 19232 set and lists that set's holes, each as a diameter in
 * millimetres labelled "H" plus its WireNo. The constructor hooks a change of SelectedSet to
 * ExecuteUseCase. Each run passes the use case two adapters. InputImpl reads the current selection
 * back from the view model, and OutputImpl replaces the contents of ResultSet. The default
 * selection is written straight to the backing field, so no property notification is raised while
 * constructing.
 */
using System.Collections.Generic;
using System.Linq;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.Foundation;
using System.Collections.ObjectModel;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;
using static BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts.Iso19232Hole;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet {
    public class IqiSetIso192322ViewModel : NotificationObject {
        private readonly ILookupIqiIso192322UseCase _useCase;

        public IqiSetIso192322ViewModel(
            ILookupIqiIso192322UseCase useCase,
            AppStrings strings) {
            _useCase = useCase;
            ResultSet = new ObservableCollection<NamedValue<double>>();
            // Every value of the enum becomes a choice, and First requires at least one of them to
            // exist.
            SelectableSets = NamedValue.FromEnum<Iso19232Set>().ToList();
            _selectedSet = SelectableSets.First();
            // The column captions follow the same order as each row, diameter first and label
            // second.
            ResultSetHeader = new NamedValue<string>(strings.IqiDiameterMm, strings.IqiHoleNo);

            PropertyChangedExpression.OnChangeOf(this, vm => vm.SelectedSet).Do(vm => vm.ExecuteUseCase());
        }

        public IReadOnlyList<NamedValue<Iso19232Set>> SelectableSets { get; }

        private NamedValue<Iso19232Set> _selectedSet;
        public NamedValue<Iso19232Set> SelectedSet {
            get => _selectedSet;
            set {
                // No equality check is made, so assigning the current set again still notifies and
                // reruns the lookup.
                _selectedSet = value;
                OnPropertyChanged(nameof(SelectedSet));
            }
        }

        public ObservableCollection<NamedValue<double>> ResultSet { get; }
        public NamedValue<string> ResultSetHeader { get; }

        private void ExecuteUseCase() {
            // Fresh adapters are made for each run and read or write this view model directly,
            // with nothing cached between runs.
            _useCase.Execute(new InputImpl(this), new OutputImpl(this));
        }

        private class InputImpl : ILookupIso192322Input {
            private readonly IqiSetIso192322ViewModel _vm;

            public InputImpl(IqiSetIso192322ViewModel vm) =>
                _vm = vm;

            public Iso19232Set GetSet() {
                return _vm.SelectedSet.Value;
            }
        }

        private class OutputImpl : ILookupIso192322Output {
            private readonly IqiSetIso192322ViewModel _vm;

            public OutputImpl(IqiSetIso192322ViewModel vm) => 
                _vm = vm;

            public void SetElementsInSet(IEnumerable<Iso19232Hole> elements) {
                // Clearing first keeps rows from an earlier set from mixing with the new ones, and
                // each Add raises its own collection change.
                _vm.ResultSet.Clear();
                foreach (var result in elements) {
                    _vm.ResultSet.Add(new NamedValue<double>(
                        result.Diameter.GetValueAs(DistanceUnit.MilliMeter),
                        $"H{result.WireNo}"));
                }
            }
        }
    }
}
