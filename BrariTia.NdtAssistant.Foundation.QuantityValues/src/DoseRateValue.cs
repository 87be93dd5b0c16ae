/*
 * Stores dose rates in nanosieverts per hour, the unit whose factor is 1; the other units scale by
 * the nSv/h-per-unit constants below.
 */
namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public class DoseRateValue : ProportionallyConvertedUnit<DoseRateUnit>
    {
        public DoseRateValue(double value, DoseRateUnit inUnit) : base(value, inUnit)
        {
        }

        protected override double GetConversionToBaseUnitFactor(DoseRateUnit inUnit)
        {
            // 1 rem/h = 0.01 Sv/h = 10^7 nSv/h.
            const double remFactor = 1e7;
            // 1 µSv/h = 1000 nSv/h.
            const double microsievertFactor = 1e3;

            // Example: 2 µSv/h is stored as 2000 nSv/h, and
            // GetValueAs(RoentgenEquivalantManPerHour) then gives 2000 / 10⁷ = 0.0002.
            switch (inUnit)
            {
                case DoseRateUnit.NanoSievertPerHour:
                    return 1;
                case DoseRateUnit.RoentgenEquivalantManPerHour:
                    return remFactor;
                case DoseRateUnit.MicrosievertPerHour:
                    return microsievertFactor;
                default:
                    throw QuantityConversionException.ForNotImplementedUnit(inUnit);
            }
        }
    }
}
