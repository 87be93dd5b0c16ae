/*
 * Contract that returns the Api5LIqis selection for a distance z, leaving the selection rule to
 * each implementation.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQuality.Domain.Contracts
{
    public interface IApi5LEstimator
    {
        Api5LIqis GetIqisForZ(IQuantityValue<DistanceUnit> z);
    }
}
