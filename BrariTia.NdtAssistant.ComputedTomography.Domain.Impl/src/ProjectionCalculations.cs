/*
 * Derives CT acquisition figures from detector geometry: voxel size from pixel pitch and
 * magnification, projection count from detector width, and a storage estimate from width and
 * height. The methods keep no state and do not depend on each other.
 */
using System;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using static System.Math;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Impl
{
    class ProjectionCalculations : IProjectionCalculations
    {
        /// <inheritdoc />
        public IQuantityValue<DistanceUnit> EffectiveVoxelSize(IQuantityValue<DistanceUnit> pixelPitch, double magnification)
        {
            // The result is always in millimeters. Because the division is done in double, a
            // magnification of 0 yields infinity or NaN rather than an exception.
            var pixelPitchInMillimeters = pixelPitch.GetValueAs(DistanceUnit.MilliMeter);

            return new DistanceValue(
                (pixelPitchInMillimeters / magnification), DistanceUnit.MilliMeter);
        }

        /// <inheritdoc />
        public int NumberOfProjections(int horizontalPixelCount)
        {
            // Multiplies π/2 by the width and rounds halves away from zero: 2000 pixels gives
            // 3141.59, so 3142 projections.
            return (int)Round((PI / 2) * horizontalPixelCount, MidpointRounding.AwayFromZero);
        }

        /// <inheritdoc />
        public IQuantityValue<DataUnit> EstimatedStorageSpace(int horizontalPixelCount, int verticalPixelCount)
        {
            // Scales as width squared times height; 2000 x 1000 pixels gives 400 * 10 * 2 / 10 /
            // 100 = 8 GB.
            return new DataValue(((MathUtils.Square(horizontalPixelCount / 100.0
                ) * verticalPixelCount / 100.0
                     * 2.0) / 10.0) / 100.0, DataUnit.GigaByte);
        }
    }
}
