using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.XrayCalculations.UseCase.Contracts
{
    /// <summary>
    /// Dose rate at a new distance from the source, from a dose rate measured at a reference
    /// distance.
    /// </summary>
    public interface IEstimateDoseRateWithDistanceFromSourceUseCase
    {
        void Execute(IEstimateDoseRateInput input, IEstimateDoseRateOutput output);
    }

    public interface IEstimateDoseRateInput
    {
        DoseRateValue GetReferenceDoseRate();

        DistanceValue GetReferenceDistance();

        DistanceValue GetNewDistance();
    }

    public interface IEstimateDoseRateOutput
    {
        void SetEstimatedDoseRate(DoseRateValue doseRateValue);
    }
}
