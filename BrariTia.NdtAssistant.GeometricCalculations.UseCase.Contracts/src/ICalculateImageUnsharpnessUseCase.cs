/*
 * Contract for computing image unsharpness from three values: the focal spot, the geometric
 * magnification and the detector's spatial resolution. The use case reads them through the input's
 * getters and passes one result, in image resolution units, to the output's setter.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;

namespace BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts
{
    public interface ICalculateImageUnsharpnessUseCase
    {
        void Execute(ICalculateImageUnsharpnessInput input, ICalculateImageUnsharpnessOutput output);
    }

    public interface ICalculateImageUnsharpnessInput
    {
        IQuantityValue<DistanceUnit> GetFocalSpot();

        double GetGeometricMagnification();

        IQuantityValue<ImageResolutionUnit> GetSpatialResolutionOfDetector();
    }

    public interface ICalculateImageUnsharpnessOutput
    {
        void SetImageUnsharpness(IQuantityValue<ImageResolutionUnit> imageUnsharpness);
    }
}
