/*
 * Finds the Api5LIqis row for a value z in the injected Api5LStandard. z is checked against the
 * largest ZMax in the rows, and then the first row whose ZMax is at least z is returned.
 */
using System;
using System.Linq;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables;

namespace BrariTia.NdtAssistant.ImageQuality.Domain.Impl
{
    internal class Api5LEstimator : IApi5LEstimator
    {
        private readonly Api5LStandard _api5LStandard;

        public Api5LEstimator(Api5LStandard api5LStandard)
        {
            _api5LStandard = api5LStandard;
        }

        public Api5LIqis GetIqisForZ(IQuantityValue<DistanceUnit> z)
        {
            var maxZ = _api5LStandard.Elements.Select(iqi => iqi.ZMax).Max();
            Verify.Assert<ArgumentOutOfRangeException>(z.IsSmallerOrEqual(maxZ), $"z should be smaller or equal {maxZ.ToString(DistanceUnit.MilliMeter)}, but was {z.ToString(DistanceUnit.MilliMeter)}.");
            // Example: with rows in the order ZMax 10 mm, then 20 mm, z = 15 mm skips the first
            // row and returns the 20 mm row.
            return _api5LStandard.Elements.First(iqi => z.IsSmallerOrEqual(iqi.ZMax));
        }
    }
}
