/*
 * Contract for computing geometric unsharpness. The caller supplies the focal spot size and the
 * geometric magnification through the input. The use case writes one result, in image resolution
 * units, to the output.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;

namespace BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts
{
    public interface ICalculateGeometricUnsharpnessUseCase
    {
        void Execute(ICalculateGeometricUnsharpnessUseCaseInput input, ICalculateGeometricUnsharpnessUseCaseOutput output);
    }

    public interface ICalculateGeometricUnsharpnessUseCaseInput
    {
        IQuantityValue<DistanceUnit> GetFocalSpot();

        double GetGeometricMagnification();
    }

    public interface ICalculateGeometricUnsharpnessUseCaseOutput
    {
        void SetGeometricUnsharpness(IQuantityValue<ImageResolutionUnit> geometricUnsharpness);
    }
}
