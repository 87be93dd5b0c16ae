/*
 * Length units, metric first and imperial after, with a double quote character as the inch symbol;
 * DistanceValue converts every member to meters.
 */
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public enum DistanceUnit
    {
        [InvariantEnumMember("m")] Meter,
        [InvariantEnumMember("mm")] MilliMeter,
        [InvariantEnumMember("µm")] MicroMeter,
        [InvariantEnumMember("cm")] CentiMeter,
        [InvariantEnumMember("km")] KiloMeter,
        
        [InvariantEnumMember("\"")] Inch,
        [InvariantEnumMember("ft")] Foot,
        [InvariantEnumMember("yd")] Yard,
        [InvariantEnumMember("mi")] Mile
    }
}
