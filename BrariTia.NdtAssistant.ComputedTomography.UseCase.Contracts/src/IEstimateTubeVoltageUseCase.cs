using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ComputedTomography.UseCase.Contracts
{
    /// <summary>
    /// Picks tube voltage, scintillator and filter for a CT scan of a material and thickness.
    /// </summary>
    public interface IEstimateTubeVoltageUseCase
    {
        void Execute(IEstimateTubeVoltageInput input, IEstimateTubeVoltageOutput output);
    }

    public interface IEstimateTubeVoltageInput
    {
        Material GetMaterial();

        IQuantityValue<DistanceUnit> GetMaterialThickness();
    }

    public interface IEstimateTubeVoltageOutput
    {
        void SetTubeVoltage(IQuantityValue<VoltageUnit> tubeVoltage);

        void SetScintillator(string scintillator);

        void SetFilter(string filter);

        void SetOutOfSpecification(bool isOutOfSpec);
    }
}
