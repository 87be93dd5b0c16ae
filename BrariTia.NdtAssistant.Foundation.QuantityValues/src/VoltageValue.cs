/*
 * Stores voltages in volts; kilovolts scale by DecimalPrefixes.Kilo, so new VoltageValue(2.5,
 * KiloVolts) holds a RawValue of 2500 and reads back as 2.5 KiloVolts up to double rounding.
 */
namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public class VoltageValue : ProportionallyConvertedUnit<VoltageUnit>
    {
        public VoltageValue(double value, VoltageUnit inUnit) : base(value, inUnit)
        {
        }

        protected override double GetConversionToBaseUnitFactor(VoltageUnit inUnit)
        {
            switch (inUnit)
            {
                case VoltageUnit.Volts:
                    return 1;
                case VoltageUnit.KiloVolts:
                    return DecimalPrefixes.Kilo;
                default:
                    throw QuantityConversionException.ForNotImplementedUnit(inUnit);
            }
        }
    }
}
