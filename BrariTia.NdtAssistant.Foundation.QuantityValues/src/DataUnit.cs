/*
 * Data size units with decimal (KB, MB, …) and binary (KiB, MiB, …) members interleaved; DataValue
 * maps each member to its own byte factor, so member order does not affect conversion.
 */
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public enum DataUnit
    {
        [InvariantEnumMember("B")] Byte,
        [InvariantEnumMember("KB")] KiloByte,
        [InvariantEnumMember("KiB")] KibiByte,
        [InvariantEnumMember("MB")] MegaByte,
        [InvariantEnumMember("MiB")] MebiByte,
        [InvariantEnumMember("GB")] GigaByte,
        [InvariantEnumMember("GiB")] GibiByte,
        [InvariantEnumMember("TB")] TeraByte,
        [InvariantEnumMember("TiB")] TebiByte
    }
}
