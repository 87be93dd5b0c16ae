/*
 * Contract that returns the Iso176362Iqis selection for a weld thickness, combined with an
 * IqiClass, a WallType and a Side, leaving the rule to implementations.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQuality.Domain.Contracts
{
    public interface IIso176362Estimator
    {
        Iso176362Iqis GetIqisForT(
            IQuantityValue<DistanceUnit> weldThickness, 
            IqiClass iqiClass, 
            WallType wallType,
            Side side);
    }
}
