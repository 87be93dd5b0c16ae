/*
 * Dose-rate units converted by DoseRateValue, whose base is nanosieverts per hour, each tagged
 * with a display symbol.
 */
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public enum DoseRateUnit
    {
        [InvariantEnumMember("nSv/h")] NanoSievertPerHour,
        [InvariantEnumMember("rem")] RoentgenEquivalantManPerHour,
        [InvariantEnumMember("µSv/h")] MicrosievertPerHour
    }
}
