/*
 * Contract for a combined calculation from a complete setup: both distances, the focal spot and
 * the pixel pitch. Unlike the optimal-magnification contract, magnification is an output here. It
 * is reported as a unitless double, next to the geometric, detector and image unsharpness in image
 * resolution units.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;

namespace BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts
{
    public interface IQuickCalculateUseCase
    {
        void Execute(IQuickCalculateInput input, IQuickCalculateOutput output);
    }

    public interface IQuickCalculateInput
    {
        IQuantityValue<DistanceUnit> GetFocusObjectDistance();

        IQuantityValue<DistanceUnit> GetFocusDetectorDistance();

        IQuantityValue<DistanceUnit> GetFocalSpot();

        IQuantityValue<DistanceUnit> GetPixelPitch();
    }

    public interface IQuickCalculateOutput
    {
        void SetMagnification(double magnification);

        void SetGeometricUnsharpness(IQuantityValue<ImageResolutionUnit> geometricUnsharpness);

        void SetDetectorUnsharpness(IQuantityValue<ImageResolutionUnit> detectorUnsharpness);

        void SetImageUnsharpness(IQuantityValue<ImageResolutionUnit> imageUnsharpness);
    }
}
