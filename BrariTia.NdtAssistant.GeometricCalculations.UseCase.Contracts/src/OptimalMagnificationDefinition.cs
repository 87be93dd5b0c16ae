using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts
{
    /// <summary>
    /// Formula used for the optimal magnification. The first member is the default choice.
    /// </summary>
    public enum OptimalMagnificationDefinition
    {
        [InvariantEnumMember("ISO")] ISO,
        [InvariantEnumMember("ASTM E")] ASTM_E,
        /// <summary>
        /// The generic optimum ui / s + 1.
        /// </summary>
        [LocalizedEnumMember("OptimalMagnificationGeometricDefinition")] FiveLps
    }
}
