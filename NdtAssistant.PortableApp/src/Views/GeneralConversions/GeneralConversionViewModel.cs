/*
 * Holds a two-unit conversion screen's state and recomputes the result whenever the source value
 * or either selected unit changes. Property setters raise PropertyChanged, and the constructor
 * subscribes to those changes to execute ConvertCommand. The command wraps this view model in an
 * input adapter and an output adapter and passes both to the use case. The use case reads the
 * value and units through the input and writes back through the output, which sets ResultValue.
 * Selectable units are built from every member of TUnit.
 */
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows.Input;

using Xamarin.Forms;

using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Localization;
using BrariTia.NdtAssistant.UnitConversion.UseCase.Contracts;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions
{
    public abstract class GeneralConversionViewModel<TUnit> : NotificationObject where TUnit : System.Enum
    {

        private double _sourceValue;
        private double _resultValue;

        private readonly IUnitConversionUseCase<TUnit> _useCase;

        private NamedValue<TUnit> _selectedSourceUnit;
        private NamedValue<TUnit> _selectedTargetUnit;

        protected GeneralConversionViewModel(AppStrings strings, IUnitConversionUseCase<TUnit> useCase)
        {
            _useCase = useCase;
            // Placeholders with TUnit's default value and an empty name, so SourceUnit and
            // TargetUnit return a value before a subclass selects real units.
            _selectedSourceUnit = new NamedValue<TUnit>(default, string.Empty);
            _selectedTargetUnit = new NamedValue<TUnit>(default, string.Empty);
            ConvertCommand = new NotificationCommand(this, _ => { ExecuteUseCase(); });

            SelectableUnits = new ObservableCollection<NamedValue<TUnit>>(NamedValue.FromEnum<TUnit>());

            // Registered in the base constructor, before derived constructors run, so unit
            // assignments made there also raise the watched notifications. The setters notify
            // without comparing old and new values.
            this.OnChangeOf(vm => vm.SelectedSourceUnit)
                .Do(vm => vm.ConvertCommand.Execute(null));

            this.OnChangeOf(vm => vm.SelectedTargetUnit)
                .Do(vm => vm.ConvertCommand.Execute(null));

            this.OnChangeOf(vm => vm.SourceValue)
                .Do(vm => vm.ConvertCommand.Execute(null));
        }

        public ObservableCollection<NamedValue<TUnit>> SelectableUnits { get; }

        public NamedValue<TUnit> SelectedSourceUnit
        {
            get => _selectedSourceUnit;
            set
            {
                _selectedSourceUnit = value;
                OnPropertyChanged();
            }
        }

        public NamedValue<TUnit> SelectedTargetUnit
        {
            get => _selectedTargetUnit;
            set
            {
                _selectedTargetUnit = value;
                OnPropertyChanged();
            }
        }

        public double SourceValue
        {
            get => _sourceValue;
            set
            {
                _sourceValue = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Derived from the current selection on every read, and raises no change notification of
        /// its own.
        /// </summary>
        public TUnit SourceUnit => SelectedSourceUnit.Value;
        public TUnit TargetUnit => SelectedTargetUnit.Value;

        public double ResultValue
        {
            get => _resultValue;
            set
            {
                _resultValue = value;
                OnPropertyChanged();
            }
        }

        public ICommand ConvertCommand { get; }

        /// <summary>
        /// New adapters are created for each run, and they read the view model's properties only
        /// when the use case calls them.
        /// </summary>
        private void ExecuteUseCase()
        {
            var input = new InputImpl(this);
            var output = new OutputImpl(this);

            _useCase.Execute(input, output);
        }
        

        private class InputImpl : IGeneralConversionInput<TUnit>
        {
            private readonly GeneralConversionViewModel<TUnit> _vm;

            public InputImpl(GeneralConversionViewModel<TUnit> vm) { this._vm = vm; }

            public double GetSourceValue() => _vm.SourceValue;
            public TUnit GetSourceUnit() => _vm.SourceUnit;
            public TUnit GetTargetUnit() => _vm.TargetUnit;
        }

        private class OutputImpl : IGeneralConversionOutput<TUnit>
        {
            private readonly GeneralConversionViewModel<TUnit> _vm;

            public OutputImpl(GeneralConversionViewModel<TUnit> vm) { this._vm= vm; }

            public void SetResult(double value, TUnit unit)
            {
                // Only the value is stored, and the unit argument is not kept.
                _vm.ResultValue = value;
            }
        }


    }
}
