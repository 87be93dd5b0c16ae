/*
 * Voltage units converted by VoltageValue, each tagged with a display symbol.
 */
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public enum VoltageUnit
    {
        [InvariantEnumMember("V")] Volts,
        [InvariantEnumMember("kV")] KiloVolts
    }
}
