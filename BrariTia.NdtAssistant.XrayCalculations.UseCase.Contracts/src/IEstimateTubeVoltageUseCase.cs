using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.XrayStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.XrayCalculations.UseCase.Contracts
{
    /// <summary>
    /// Highest tube voltage for an X-ray exposure of a material and wall thickness.
    /// </summary>
    public interface IEstimateTubeVoltageUseCase
    {
        void Execute(IEstimateTubeVoltageInput input, IEstimateTubeVoltageOutput output);
    }

    public interface IEstimateTubeVoltageInput
    {
        Material Material { get; }

        DistanceValue WallThickness { get; }
    }

    public interface IEstimateTubeVoltageOutput
    {
        void SetTubeVoltage(IQuantityValue<VoltageUnit> value);

        void SetOutOfSpecification(bool isOutOfSpec);

        void NotifyInvalidValue(string message);
    }
}
