/*
 * Declares the magnification math of a radiographic set-up. It covers magnification from the
 * focus–object and focus–detector distances, and optimal magnification from image unsharpness and
 * focal spot in a general form plus ISO and ASTM variants. It also gives the focus–object distance
 * that yields a wanted magnification for a given focus–detector distance.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;

namespace BrariTia.NdtAssistant.GeometricCalculations.Domain.Contracts
{
    /// <summary>
    /// Geometric magnification from the set-up and the optimal magnification after several
    /// definitions.
    /// </summary>
    public interface IMagnificationCalculations
    {
        double MagnificationFromGeometry(IQuantityValue<DistanceUnit> focusObjectDistance, IQuantityValue<DistanceUnit> focusDetectorDistance);

        double OptimalMagnification(IQuantityValue<ImageResolutionUnit> imageUnsharpness, IQuantityValue<DistanceUnit> focalSpot);

        double OptimalMagnificationIso(IQuantityValue<ImageResolutionUnit> imageUnsharpness, IQuantityValue<DistanceUnit> focalSpot);

        double OptimalMagnificationAstm(IQuantityValue<ImageResolutionUnit> imageUnsharpness, IQuantityValue<DistanceUnit> focalSpot);

        IQuantityValue<DistanceUnit> FocusObjectDistanceForMagnification(IQuantityValue<DistanceUnit> focusDetectorDistance, double magnification);
    }
}
