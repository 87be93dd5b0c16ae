/*
 * Angle units that AngleValue converts between, each tagged with an invariant display symbol.
 */
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public enum AngleUnit
    {
        [InvariantEnumMember("°")] Degree,
        [InvariantEnumMember("rad")] Radiant,
        [InvariantEnumMember("/π")] Pi
    }
}
