/*
 * Stores masses in grams, so metric factors are prefix powers of ten relative to the gram and
 * imperial factors are fixed grams-per-unit constants.
 */
using static BrariTia.NdtAssistant.Foundation.QuantityValues.DecimalPrefixes;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public class WeightValue : ProportionallyConvertedUnit<WeightUnit>
    {
        public WeightValue(double value, WeightUnit unit) : base(value, unit)
        {
        }

        protected override double GetConversionToBaseUnitFactor(WeightUnit inUnit)
        {
            // Grams per one unit; 1 lb read back in ounces gives 453.592 / 28.3495 ≈ 16.
            const double gramsInOunce = 28.3495;
            const double gramsInPound = 453.592;

            switch (inUnit)
            {
                case WeightUnit.Gram:
                    return 1;
                
                case WeightUnit.MilliGram:
                    return Milli;

                case WeightUnit.KiloGram:
                    return Kilo;
                
                // A tonne is 10⁶ grams, hence Mega rather than a kilo-based factor; 2 t is stored
                // as a RawValue of 2,000,000 g.
                case WeightUnit.Tonne:
                    return Mega;

                case WeightUnit.Ounce:
                    return gramsInOunce;

                case WeightUnit.Pound:
                    return gramsInPound;

                default:
                    throw QuantityConversionException.ForNotImplementedUnit(inUnit);
            }
        }
    }
}
