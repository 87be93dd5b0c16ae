/*
 * Stores data sizes in bytes: each DataUnit maps to a bytes-per-unit factor, taken from
 * DecimalPrefixes for the SI units and from BinaryPrefix for the IEC units, and the base class
 * multiplies or divides by it.
 */
namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public class DataValue : ProportionallyConvertedUnit<DataUnit>
    {
        public DataValue(double value, DataUnit unit) : base(value, unit)
        {
        }

        protected override double GetConversionToBaseUnitFactor(DataUnit inUnit)
        {
            switch (inUnit)
            {
                case DataUnit.Byte:
                    return 1;
                // Decimal and binary units differ: 1 KB is 1000 B but 1 KiB is 1024 B, so new
                // DataValue(1, KibiByte).GetValueAs(KiloByte) gives 1.024.
                case DataUnit.KiloByte:
                    return DecimalPrefixes.Kilo;
                case DataUnit.KibiByte:
                    return BinaryPrefix.Kibi;
                case DataUnit.MegaByte:
                    return DecimalPrefixes.Mega;
                case DataUnit.MebiByte:
                    return BinaryPrefix.Mebi;
                case DataUnit.GigaByte:
                    return DecimalPrefixes.Giga;
                case DataUnit.GibiByte:
                    return BinaryPrefix.Gibi;
                case DataUnit.TeraByte:
                    return DecimalPrefixes.Tera;
                case DataUnit.TebiByte:
                    return BinaryPrefix.Tebi;
                default:
                    throw QuantityConversionException.ForNotImplementedUnit(inUnit);
            }
        }
    }
}
