/*
 * Mass units, metric first and imperial after, that WeightValue converts through grams; each
 * member carries a display symbol.
 */
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public enum WeightUnit
    {
        [InvariantEnumMember("mg")] MilliGram,
        [InvariantEnumMember("g")] Gram,
        [InvariantEnumMember("kg")] KiloGram,
        [InvariantEnumMember("t")] Tonne,

        [InvariantEnumMember("oz")] Ounce,
        [InvariantEnumMember("lb")] Pound
    }
}
