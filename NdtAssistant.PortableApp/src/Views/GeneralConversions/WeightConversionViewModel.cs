/*
 * Weight conversion view model built on the shared conversion logic, differing from the time one
 * only in its default units.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.Localization;
using BrariTia.NdtAssistant.UnitConversion.UseCase.Contracts;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions
{
    public class WeightConversionViewModel : GeneralConversionViewModel<WeightUnit>
    {
        public WeightConversionViewModel(AppStrings strings, IUnitConversionUseCase<WeightUnit> useCase)
            : base(strings, useCase)
        {
            // Index 2 is the default source and index 5 the default target, so the base list needs
            // at least six units in a fixed order.
            SelectedSourceUnit = SelectableUnits[2];
            SelectedTargetUnit = SelectableUnits[5];
        }
    }
}
