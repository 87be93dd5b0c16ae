/*
 * Angle converter view model that hands the angle use case to the shared conversion base and picks
 * a default unit pair.
 */
using BrariTia.NdtAssistant.Foundation.Annotations;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.Localization;
using BrariTia.NdtAssistant.UnitConversion.UseCase.Contracts;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions;

public class AngleConversionViewModel : GeneralConversionViewModel<AngleUnit>
{
    public AngleConversionViewModel(
        AppStrings strings, 
        [NotNull] IUnitConversionUseCase<AngleUnit> useCase) : base(strings, useCase)
    {
        // Needs at least two selectable units: the second becomes the source and the first the
        // target.
        SelectedSourceUnit = SelectableUnits[1];
        SelectedTargetUnit = SelectableUnits[0];
    }
}
