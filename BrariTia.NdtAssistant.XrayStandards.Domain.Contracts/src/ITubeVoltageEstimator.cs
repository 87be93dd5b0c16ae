using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.XrayStandards.Domain.Contracts
{
    /// <summary>
    /// Gives the highest tube voltage a standard allows for a material and wall thickness.
    /// </summary>
    public interface ITubeVoltageEstimator
    {
        VoltageValue GetMaximumVoltage(Material material, DistanceValue wallThickness);
    }
}
