/*
 * Lists the materials that CT settings can be chosen for. Each member carries a localization key
 * for its display text, and some keys differ from the member names, as Aluminum uses LightMetal.
 */
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts
{
    public enum Material
    {
        [LocalizedEnumMember("LightMetal")] Aluminum,
        [LocalizedEnumMember("Iron")] Iron,
        [LocalizedEnumMember("Titanium")] Titanium,
        [LocalizedEnumMember("Lead")] Lead,
        [LocalizedEnumMember("Tungsten")] Tungsten,
        [LocalizedEnumMember("Nickel")] Nickel,
        [LocalizedEnumMember("Zirconia")] Zirkonia,
        [LocalizedEnumMember("Acrylic")] Acrylic,
        [LocalizedEnumMember("Water")] Water
    }
}
