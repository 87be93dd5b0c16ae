using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts
{
    /// <summary>
    /// Form in which an image quality reading is given: as a resolution, as a spatial frequency or
    /// as a duplex wire number.
    /// </summary>
    public enum IqiType
    {
        [LocalizedEnumMember("IqiResolutionUm")] Resolution,
        [LocalizedEnumMember("IqiSpatialFrequencyLpMm")] Frequency,
        [LocalizedEnumMember("IqiDuplexNo")] DuplexNo
    }
}
