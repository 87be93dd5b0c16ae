/*
 * Lets the user pick an ISO 19232 wire set and lists each wire's diameter in millimetres with its
 * label. The constructor selects the first set and subscribes to changes of SelectedSet, so each
 * later selection runs the lookup use case. The use case reads the chosen set through InputImpl
 * and hands its wires back through OutputImpl, which rebuilds ResultSet in place.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;
using static BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts.Iso19232SingleWire;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
    public class IqiSetIso192321ViewModel : NotificationObject
    {
        private readonly ILookupIqiIso192321UseCase _useCase;
        private NamedValue<Iso19232Set> _selectedSet;

        public IqiSetIso192321ViewModel(ILookupIqiIso192321UseCase useCase, AppStrings strings)
        {
            _useCase = useCase;

            ResultSet = new ObservableCollection<NamedValue<double>>();

            SelectableSets = NamedValue.FromEnum<Iso19232Set>().ToList();
            // The first set is written to the field, not the property, so this assignment raises
            // no change notification; First throws if the list is empty.
            _selectedSet = SelectableSets.First();
            // Header arguments follow the same order as each result row: diameter first, wire
            // label second.
            ResultSetHeader = new NamedValue<string>(strings.IqiDiameterMm, strings.IqiWireNo);

            this.OnChangeOf(vm => vm.SelectedSet)
                .Do(vm => vm.ExecuteUseCase());
        }

        public IReadOnlyList<NamedValue<Iso19232Set>> SelectableSets { get; }

        public NamedValue<Iso19232Set> SelectedSet
        {
            get => _selectedSet;

            set
            {
                _selectedSet = value;
                // Fires even when the same set is assigned again, which reruns the lookup through
                // the constructor's subscription.
                OnPropertyChanged();
            }
        }

        public ObservableCollection<NamedValue<double>> ResultSet { get; }

        public NamedValue<string> ResultSetHeader { get; }

        private void ExecuteUseCase()
        {
            // Fresh adapters are built on each call; the input reads SelectedSet only when the use
            // case asks for it.
            _useCase.Execute(new InputImpl(this), new OutputImpl(this));
        }

        private class InputImpl : ILookupIqiIso192321Input
        {
            private readonly IqiSetIso192321ViewModel _vm;

            public InputImpl(IqiSetIso192321ViewModel vm)
            {
                _vm = vm;
            }

            public Iso19232Set GetSet()
            {
                return _vm.SelectedSet.Value;
            }
        }

        private class OutputImpl : ILookupIqiIso192321Output
        {
            private readonly IqiSetIso192321ViewModel _vm;

            public OutputImpl(IqiSetIso192321ViewModel vm)
            {
                _vm = vm;
            }

            public void SetWiresInSet(IEnumerable<Iso19232SingleWire> wires)
            {
                // Clearing first keeps wires from an earlier set from lingering; an empty sequence
                // leaves the list empty.
                _vm.ResultSet.Clear();

                foreach (var wire in wires)
                {
                    // Wire number 10, for example, becomes the label "W10".
                    _vm.ResultSet.Add(new NamedValue<double>(
                        wire.Diameter.GetValueAs(DistanceUnit.MilliMeter),
                        $"W{wire.WireNo}"));
                }
            }
        }
    }
}
