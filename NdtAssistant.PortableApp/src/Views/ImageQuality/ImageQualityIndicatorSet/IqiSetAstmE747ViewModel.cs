/*
 * Lets the user pick an AstmE747Set from all values of that enum and lists the wires of the chosen
 * set. A change to SelectedSet raises a notification, which the subscription set up in the
 * constructor turns into a use-case run. The use case reads the set through InputImpl and returns
 * the wires through OutputImpl, which refills ResultSet.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;
using static BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts.AstmE747SingleWire;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
  public class IqiSetAstmE747ViewModel : NotificationObject
  {
    private readonly ILookupIqiAstmE747UseCase _useCase;

    private NamedValue<AstmE747Set> _selectedSet;

    public IqiSetAstmE747ViewModel(ILookupIqiAstmE747UseCase useCase, AppStrings strings)
    {
      _useCase = useCase;

      ResultSet = new ObservableCollection<NamedValue<double>>();
      SelectableSets = NamedValue.FromEnum<AstmE747Set>().ToList();
      // First() throws if AstmE747Set has no values. Assigning the field directly skips the
      // setter, so no change notification is raised here.
      _selectedSet = SelectableSets.First();
      ResultSetHeader =
        new NamedValue<string>(strings.IqiDiameterMm, strings.IqiWireNo);

      this.OnChangeOf(vm => vm.SelectedSet)
          .Do(vm => vm.ExecuteUseCase());
    }

    public IReadOnlyList<NamedValue<AstmE747Set>> SelectableSets { get; }

    public NamedValue<AstmE747Set> SelectedSet
    {
      get => _selectedSet;

      set
      {
        _selectedSet = value;
        // Notification is raised on every assignment, even when the same value is set again.
        OnPropertyChanged(nameof(SelectedSet));
      }
    }

    public ObservableCollection<NamedValue<double>> ResultSet { get; }

    public NamedValue<string> ResultSetHeader { get; }


    private void ExecuteUseCase()
    {
      // New adapters are created for each run; they hold no copies and read from or write to this
      // view model when called.
      _useCase.Execute(new InputImpl(this), new OutputImpl(this));
    }


    private class InputImpl : ILookupIqiAstmE747Input
    {
      private readonly IqiSetAstmE747ViewModel _vm;

      public InputImpl(IqiSetAstmE747ViewModel vm)
      {
        _vm = vm;
      }

      public AstmE747Set GetSet()
      {
        return _vm.SelectedSet.Value;
      }
    }


    private class OutputImpl : ILookupIqiAstmE747Output
    {
      private readonly IqiSetAstmE747ViewModel _vm;

      public OutputImpl(IqiSetAstmE747ViewModel vm)
      {
        _vm = vm;
      }

      public void SetWiresInSet(IEnumerable<AstmE747SingleWire> elements)
      {
        // Clearing first means the list holds only the latest set's wires; an empty sequence
        // leaves it empty.
        _vm.ResultSet.Clear();

        foreach (var w in elements)
        {
          // Each row pairs the diameter in millimetres with the wire number as text, in the same
          // order as the ResultSetHeader columns.
          _vm.ResultSet.Add(
            new NamedValue<double>(
              w.Diameter.GetValueAs(Foundation.QuantityValues.DistanceUnit.MilliMeter),
              $"{w.WireNo}"));
        }
      }
    }
  }
}
