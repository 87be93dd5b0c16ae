/*
 * Lists the two units in which an ImageResolutionValue is created and read back.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures
{
    public enum ImageResolutionUnit
    {
        ResolutionInMicrometer, 
        SpatialFrequencyInLinePairsPerMillimeter
    }
}
