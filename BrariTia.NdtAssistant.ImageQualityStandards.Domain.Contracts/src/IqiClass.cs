using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts
{
    /// <summary>
    /// Gets the IQI class.
    /// </summary>
    public enum IqiClass
    {
        /// <summary>
        /// Higher sensitivity
        /// </summary>
        [LocalizedEnumMember("IqiClassA")]
        ClassA,

        /// <summary>
        /// Lower sensitivity
        /// </summary>
        [LocalizedEnumMember("IqiClassB")]
        ClassB
    }
}
