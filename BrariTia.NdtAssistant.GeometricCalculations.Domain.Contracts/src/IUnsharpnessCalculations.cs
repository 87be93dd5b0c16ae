/*
 * Declares the unsharpness values of a set-up, all returned in image-resolution units. Geometric
 * unsharpness comes from focal spot and magnification, and detector unsharpness comes from pixel
 * pitch. Image unsharpness can be computed two ways: from geometric unsharpness and detector
 * resolution, or in the object plane from detector unsharpness and focal spot.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;

namespace BrariTia.NdtAssistant.GeometricCalculations.Domain.Contracts
{
    /// <summary>
    /// Geometric, detector and image unsharpness of a radiographic set-up.
    /// </summary>
    public interface IUnsharpnessCalculations
    {
        IQuantityValue<ImageResolutionUnit> GeometricUnsharpness(IQuantityValue<DistanceUnit> focalSpot, double geometricMagnification);

        IQuantityValue<ImageResolutionUnit> ImageUnsharpnessCubicRoot(IQuantityValue<ImageResolutionUnit> geometricUnsharpness, double geometricMagnification, IQuantityValue<ImageResolutionUnit> spatialResolutionOfDetector);

        IQuantityValue<ImageResolutionUnit> ImageUnsharpnessObjectPlane(IQuantityValue<ImageResolutionUnit> detectorUnsharpness, double geometricMagnification, IQuantityValue<DistanceUnit> focalSpot);

        IQuantityValue<ImageResolutionUnit> DetectorUnsharpness(IQuantityValue<DistanceUnit> pixelPitch);
    }
}
