/*
 * Picks the CT settings entry for a material and a thickness, given in any distance unit.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts
{
    public interface ICtStandardSelector
    {
        ThicknessToCtValues Get(Material material, IQuantityValue<DistanceUnit> materialThickness);
    }
}
