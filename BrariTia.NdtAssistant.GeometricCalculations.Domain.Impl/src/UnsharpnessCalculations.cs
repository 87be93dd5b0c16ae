/*
 * Unsharpness formulas that work entirely in micrometres: each input is converted first, and each
 * result is wrapped as an ImageResolutionValue in micrometres. A result from GeometricUnsharpness
 * or DetectorUnsharpness can be passed on to the two image-unsharpness methods, together with the
 * same magnification.
 */
using System;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.GeometricCalculations.Domain.Contracts;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;

namespace BrariTia.NdtAssistant.GeometricCalculations.Domain.Impl
{
    internal class UnsharpnessCalculations: IUnsharpnessCalculations
    {
        /// <summary>
        /// Focal spot times (Mg - 1); e.g. 50 µm at Mg 3 gives 100 µm, and Mg 1 (object on the
        /// detector) gives 0.
        /// </summary>
        public IQuantityValue<ImageResolutionUnit> GeometricUnsharpness(IQuantityValue<DistanceUnit> focalSpot, double geometricMagnification)
        {
            var FS = focalSpot.GetValueAs(DistanceUnit.MicroMeter);
            var Mg = geometricMagnification;
            return new ImageResolutionValue(FS * (Mg - 1), ImageResolutionUnit.ResolutionInMicrometer);
        }

        /// <summary>
        /// Cubes the geometric unsharpness and twice the detector resolution, then passes their sum
        /// and 3 to MathUtils.NthRoot. Dividing by Mg refers the result to the object plane; e.g.
        /// UG 100 µm and SRD 50 µm give a sum of 2,000,000 before the root.
        /// </summary>
        public IQuantityValue<ImageResolutionUnit> ImageUnsharpnessCubicRoot(IQuantityValue<ImageResolutionUnit> geometricUnsharpness, double geometricMagnification, IQuantityValue<ImageResolutionUnit> spatialResolutionOfDetector)
        {
            var Mg = geometricMagnification;
            var SRD = spatialResolutionOfDetector.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);
            var UG = geometricUnsharpness.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);
            return new ImageResolutionValue(1 / Mg * MathUtils.NthRoot(Math.Pow(UG, 3) + Math.Pow(2 * SRD, 3), 3), ImageResolutionUnit.ResolutionInMicrometer);	
        }

        /// <summary>
        /// The geometric blur (md - 1) * F and the detector blur Ud are combined through
        /// MathUtils.Square and Math.Sqrt, then divided by md. At md 1 the focal-spot term drops
        /// out.
        /// </summary>
        public IQuantityValue<ImageResolutionUnit> ImageUnsharpnessObjectPlane(IQuantityValue<ImageResolutionUnit> detectorUnsharpness, double geometricMagnification, IQuantityValue<DistanceUnit> focalSpot)
        {
            var Ud = detectorUnsharpness.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);
            var F = focalSpot.GetValueAs(DistanceUnit.MicroMeter);
            var md = geometricMagnification;
            return new ImageResolutionValue(Math.Sqrt(MathUtils.Square(md - 1) * MathUtils.Square(F) + MathUtils.Square(Ud)) / md, ImageResolutionUnit.ResolutionInMicrometer);
        }

        /// <summary>
        /// The pixel pitch is taken directly as the detector unsharpness, so a 100 µm pitch gives
        /// 100 µm.
        /// </summary>
        public IQuantityValue<ImageResolutionUnit> DetectorUnsharpness(IQuantityValue<DistanceUnit> pixelPitch)
        {
            return new ImageResolutionValue(pixelPitch.GetValueAs(DistanceUnit.MicroMeter), ImageResolutionUnit.ResolutionInMicrometer);
        }
    }
}
