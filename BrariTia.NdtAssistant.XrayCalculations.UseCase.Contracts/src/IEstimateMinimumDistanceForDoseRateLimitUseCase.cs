using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.XrayCalculations.UseCase.Contracts
{
    /// <summary>
    /// Distance from the source at which a measured dose rate falls to a limit.
    /// </summary>
    public interface IEstimateMinimumDistanceForDoseRateLimitUseCase
    {
        void Execute(IEstimateDistanceInput input, IEstimateDistanceOutput output);
    }

    public interface IEstimateDistanceInput
    {
        DoseRateValue GetReferenceDoseRate();

        DistanceValue GetReferenceDistance();

        DoseRateValue GetDoseRateLimit();
    }

    public interface IEstimateDistanceOutput
    {
        void SetMinimumDistance(IQuantityValue<DistanceUnit> distance);
    }
}
