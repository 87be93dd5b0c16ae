using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts
{
    /// <summary>
    /// Describes whether the inspection is single- or double wall.
    /// </summary>
    public enum WallType
    {
        /// <summary>
        /// Single wall.
        /// </summary>
        [LocalizedEnumMember("IqiSingleWall")]
        SingleWall,

        /// <summary>
        /// Double wall.
        /// </summary>
        [LocalizedEnumMember("IqiDoubleWall")]
        DoubleWall
    }
}
