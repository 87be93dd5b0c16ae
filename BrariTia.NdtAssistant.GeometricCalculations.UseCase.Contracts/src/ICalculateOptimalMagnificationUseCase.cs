/*
 * Contract for finding the optimal magnification for a setup given by focal spot, detector pixel
 * pitch and focus-detector distance. The input also chooses which OptimalMagnificationDefinition
 * formula defines the optimum. The output receives five results: detector, geometric and image
 * unsharpness, the magnification itself and the matching focus-object distance.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;

namespace BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts
{
    public interface ICalculateOptimalMagnificationUseCase
    {
        void Execute(ICalculateOptimalMagnificationInput input, ICalculateOptimalMagnificationOutput output);
    }

    public interface ICalculateOptimalMagnificationInput
    {
        IQuantityValue<DistanceUnit> GetFocalSpot();

        IQuantityValue<DistanceUnit> GetPixelPitch();

        IQuantityValue<DistanceUnit> GetFocusDetectorDistance();

        OptimalMagnificationDefinition GetDefinition();
    }

    public interface ICalculateOptimalMagnificationOutput
    {
        void SetDetectorUnsharpness(IQuantityValue<ImageResolutionUnit> detectorUnsharpness);

        void SetOptimalMagnification(double optimalMagnification);

        void SetGeometricUnshaprpness(IQuantityValue<ImageResolutionUnit> geometricUnsharpness);

        void SetImageUnsharpness(IQuantityValue<ImageResolutionUnit> imageUnsharpness);

        void SetFocusObjectDistance(IQuantityValue<DistanceUnit> focusObjectDistance);
    }
}
