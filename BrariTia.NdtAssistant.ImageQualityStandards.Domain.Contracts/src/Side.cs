using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts
{
    /// <summary>
    /// Gets which side of the IQI interfaces the radiation.
    /// </summary>
    public enum Side
    {
        /// <summary>
        /// Faces source side.
        /// </summary>
        [LocalizedEnumMember("IqiSourceSide")]
        SourceSide,

        /// <summary>
        /// Faces detector side.
        /// </summary>
        [LocalizedEnumMember("IqiDetectorSide")]
        DetectorSide
    }
}
