/*
 * Time conversion view model that reuses the shared conversion logic and picks starting units from
 * the base class's selectable list.
 */
using BrariTia.NdtAssistant.Foundation.Annotations;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.Localization;
using BrariTia.NdtAssistant.UnitConversion.UseCase.Contracts;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions
{
    public class TimeConversionViewModel : GeneralConversionViewModel<TimeUnit>
    {
        public TimeConversionViewModel(AppStrings strings, [NotNull] IUnitConversionUseCase<TimeUnit> useCase)
            : base(strings, useCase)
        {
            // Defaults are chosen by position, index 2 as source and 3 as target, so they depend
            // on that list's order and need four entries.
            SelectedSourceUnit = SelectableUnits[2];
            SelectedTargetUnit = SelectableUnits[3];
        }
    }
}
