/*
 * Contract that turns an image resolution into a DuplexNo level, whichever unit the resolution was
 * given in.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;

namespace BrariTia.NdtAssistant.ImageQuality.Domain.Contracts
{
    public interface IDuplexEstimator
    {
        DuplexNoValues.DuplexNo GetDuplexNoForResolution(
            IQuantityValue<ImageResolutionUnit> resolution);
    }
}
