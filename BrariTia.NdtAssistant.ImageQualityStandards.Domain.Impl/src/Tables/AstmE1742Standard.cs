/*
 * Derives T as one fiftieth of the material thickness in inches, rounded down to a step that grows
 * with T, and returns either that rounded T or fifty times it.
 */
using System;
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables
{
    public class AstmE1742Standard
    {
        public IQuantityValue<DistanceUnit> GetIndicatorThicknessSpecification(IQuantityValue<DistanceUnit> materialThickness)
        {
            var tInInch = GetTInInch(materialThickness);
            return new DistanceValue((double) (tInInch * 50), DistanceUnit.Inch);
        }

        public IQuantityValue<DistanceUnit> GetT(IQuantityValue<DistanceUnit> materialThickness)
        {
            var tInInch = GetTInInch(materialThickness);
            return new DistanceValue((double) tInInch, DistanceUnit.Inch);
        }

        private decimal GetTInInch(IQuantityValue<DistanceUnit> materialThickness)
        {
            // decimal keeps the step division and truncation exact.
            decimal materialThicknessInch = new decimal(materialThickness.GetValueAs((DistanceUnit.Inch)));
            decimal approximateT = materialThicknessInch / 50;
            decimal tIncrementInInch = GetTIncrementInInch(approximateT);
            // Example: 1.3 in gives 0.026, which takes the 0.005 step; truncate(5.2) is 5, so T is
            // 0.025 in and the specification is 1.25 in.
            return Math.Truncate(approximateT / tIncrementInInch) * tIncrementInInch;
        }

        private decimal GetTIncrementInInch(decimal approximateT)
        {
            // The bounds are inclusive, so exactly 0.02 uses the 0.0025 step.
            if (approximateT <= 0.0200M) return 0.0025M;
            if (approximateT <= 0.0500M) return 0.0050M;
            if (approximateT <= 0.1600M) return 0.0100M;
            return 0.0200M;
        }
    }
}
