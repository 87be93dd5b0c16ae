/*
 * Magnification formulas for a radiographic setup where focus, object and detector lie on one
 * axis. The geometric pair divides source distances in millimetres, and
 * FocusObjectDistanceForMagnification inverts MagnificationFromGeometry. The three "optimal"
 * variants differ only in how they raise the unsharpness-to-focal-spot ratio before adding 1.
 */
using System;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.GeometricCalculations.Domain.Contracts;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;

namespace BrariTia.NdtAssistant.GeometricCalculations.Domain.Impl
{
    public class MagnificationCalculations: IMagnificationCalculations
    {
        /// <summary>
        /// Both distances are converted to millimetres first, so the units cancel; e.g. FDD 1000 mm
        /// and FOD 250 mm give M = 4.
        /// </summary>
        public double MagnificationFromGeometry(IQuantityValue<DistanceUnit> focusObjectDistance, IQuantityValue<DistanceUnit> focusDetectorDistance)
        {
            var FDD = focusDetectorDistance.GetValueAs(DistanceUnit.MilliMeter);
            var FOD = focusObjectDistance.GetValueAs(DistanceUnit.MilliMeter);
            return FDD / FOD;
        }

        /// <summary>
        /// ui and s are both in micrometres, so the ratio has no unit; e.g. ui 100 µm and s 50 µm
        /// give 2 + 1 = 3.
        /// </summary>
        public double OptimalMagnification(IQuantityValue<ImageResolutionUnit> imageUnsharpness, IQuantityValue<DistanceUnit> focalSpot)
        {
            var ui = imageUnsharpness.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);
            var s = focalSpot.GetValueAs(DistanceUnit.MicroMeter);
            return ui / s + 1;
        }

        /// <summary>
        /// Same inputs as OptimalMagnification but the ratio is squared: 100/50 = 2, squared 4,
        /// plus 1 gives 5.
        /// </summary>
        public double OptimalMagnificationIso(IQuantityValue<ImageResolutionUnit> imageUnsharpness, IQuantityValue<DistanceUnit> focalSpot)
        {
            var ui = imageUnsharpness.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);
            var s = focalSpot.GetValueAs(DistanceUnit.MicroMeter);
            return ui / s * (ui / s) + 1;
        }

        /// <summary>
        /// The ratio is raised to the power 1.5: 2^1.5 ≈ 2.83, plus 1 gives ≈ 3.83.
        /// </summary>
        public double OptimalMagnificationAstm(IQuantityValue<ImageResolutionUnit> imageUnsharpness, IQuantityValue<DistanceUnit> focalSpot)
        {
            var ui = imageUnsharpness.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);
            var s = focalSpot.GetValueAs(DistanceUnit.MicroMeter);
            return Math.Pow(ui / s, 1.5) + 1;
        }

        /// <summary>
        /// Inverse of MagnificationFromGeometry: 1000 mm with M = 4 returns 250 mm; an M of 0
        /// yields an infinite double.
        /// </summary>
        public IQuantityValue<DistanceUnit> FocusObjectDistanceForMagnification(IQuantityValue<DistanceUnit> focusDetectorDistance, double magnification)
        {
            var FDD = focusDetectorDistance.GetValueAs(DistanceUnit.MilliMeter);
            var M = magnification;
            return new DistanceValue(FDD / M, DistanceUnit.MilliMeter);
        }
    }
}
