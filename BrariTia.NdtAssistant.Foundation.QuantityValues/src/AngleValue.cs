/*
 * Stores every angle in degrees by giving the base class a degrees-per-unit factor for each
 * AngleUnit.
 */
using System;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public class AngleValue : ProportionallyConvertedUnit<AngleUnit>
    {
        public AngleValue(double value, AngleUnit unit) : base(value, unit)
        {
        }

        protected override double GetConversionToBaseUnitFactor(AngleUnit inUnit)
        {
            const double piImDegrees = 180;
            // Factors are degrees per one unit: 1 rad = 180/π ≈ 57.2958°, and the Pi unit counts
            // multiples of π, so 0.5 Pi becomes 0.5 × 180 = 90° and reads back as Radiant as π/2.
            const double degreesInRad = piImDegrees / Math.PI;

            switch (inUnit)
            {
                case AngleUnit.Degree:
                    return 1;
                case AngleUnit.Radiant:
                    return degreesInRad;
                case AngleUnit.Pi:
                    return piImDegrees;
                default:
                    throw QuantityConversionException.ForNotImplementedUnit(inUnit);
            }
        }
    }
}
