using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.XrayStandards.Domain.Contracts
{
    /// <summary>
    /// The materials EN 13068-3 gives tube voltage limits for.
    /// </summary>
    public enum Material
    {
        [LocalizedEnumMember("LightMetal")] Aluminium,
        [LocalizedEnumMember("Iron")] Iron
    }
}
