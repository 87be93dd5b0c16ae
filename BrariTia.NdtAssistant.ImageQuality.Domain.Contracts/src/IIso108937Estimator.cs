/*
 * Contract that returns the Iso108937Iqis selection for a thickness t and an IqiClass, leaving the
 * rule to implementations.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQuality.Domain.Contracts
{
    public interface IIso108937Estimator
    {
        Iso108937Iqis GetIqisForT(
            IQuantityValue<DistanceUnit> t, 
            IqiClass iqiClass);
    }
}
