/*
 * Stores distances in meters: metric units use the DecimalPrefixes powers of ten through the
 * static import, and imperial units use fixed meters-per-unit constants.
 */
using static BrariTia.NdtAssistant.Foundation.QuantityValues.DecimalPrefixes;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public class DistanceValue : ProportionallyConvertedUnit<DistanceUnit>
    {
        public DistanceValue(double value, DistanceUnit unit) : base(value, unit)
        {
        }

        protected override double GetConversionToBaseUnitFactor(DistanceUnit inUnit)
        {
            // Meters per one imperial unit; 12 inches become 12 × 0.0254 = 0.3048 m, and reading
            // that back with GetValueAs(Foot) divides by 0.3048, giving about 1.
            const double meterFoot = 0.3048;
            const double meterInch = 0.0254;
            const double meterMile = 1609.34;
            const double meterYard = 0.9144;

            switch (inUnit)
            {
                case DistanceUnit.Meter:
                    return 1;
                // MilliMeter returns 10⁻³, so 250 mm is stored as a RawValue of 0.25 m.
                case DistanceUnit.MilliMeter:
                    return Milli;
                case DistanceUnit.MicroMeter:
                    return Micro;
                case DistanceUnit.CentiMeter:
                    return Centi;
                case DistanceUnit.KiloMeter:
                    return Kilo;
                case DistanceUnit.Foot:
                    return meterFoot;
                case DistanceUnit.Inch:
                    return meterInch;
                case DistanceUnit.Mile:
                    return meterMile;
                case DistanceUnit.Yard:
                    return meterYard;
                default:
                    throw QuantityConversionException.ForNotImplementedUnit(inUnit);
            }
        }
    }
}
