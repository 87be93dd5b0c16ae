/*
 * Declares CT projection calculations: effective voxel size from pixel pitch and magnification,
 * projection count from the horizontal pixel count, and estimated storage from both pixel counts.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts
{
    public interface IProjectionCalculations
    {
        IQuantityValue<DistanceUnit> EffectiveVoxelSize(IQuantityValue<DistanceUnit> pixelPitch, double magnification);

        int NumberOfProjections(int horizontalPixelCount);

        IQuantityValue<DataUnit> EstimatedStorageSpace(int horizontalPixelCount, int verticalPixelCount);
    }
}
