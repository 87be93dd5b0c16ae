/*
 * Maps an image resolution to a DuplexNo. The duplex table is scanned from number 0 upward, and
 * the result is the first number whose micrometer value the input reaches or exceeds.
 */
using System;
using System.Linq;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;
using static BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures.DuplexNoValues;

namespace BrariTia.NdtAssistant.ImageQuality.Domain.Impl
{
    internal class DuplexEstimator : IDuplexEstimator
    {
        public DuplexNo GetDuplexNoForResolution(IQuantityValue<ImageResolutionUnit> resolution)
        {
            var duplexValues = DuplexNoValues.ToDictionary();

            int i = 0;
            // If entry 0 holds 100 µm and entry 1 holds 80 µm, then a 90 µm input fails at 0 and
            // stops at 1. If no entry matches, i ends at the table count and that number is cast.
            for (; i < duplexValues.Count; i++)
            {
                if (resolution.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer) >= duplexValues[(DuplexNo)i].GetValueAs(ImageResolutionUnit.ResolutionInMicrometer))
                    break;
            }

            return (DuplexNo)i;
        }
    }
}
