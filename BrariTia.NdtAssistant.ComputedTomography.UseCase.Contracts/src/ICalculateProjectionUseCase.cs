using System;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ComputedTomography.UseCase.Contracts
{
    /// <summary>
    /// Works out voxel size, number of projections and storage space of a CT scan.
    /// </summary>
    public interface ICalculateProjectionUseCase
    {
        Task ExecuteAsync(ICalculateProjectionInput input, ICalculateProjectionOutput output);
    }

    public interface ICalculateProjectionInput
    {
        IQuantityValue<DistanceUnit> GetPixelPitch();

        int GetHorizontalPixelCount();

        int GetVerticalPixelCount();

        double GetMagnification();

        /// <summary>
        /// Id of a stored detector array, or Guid.Empty for a detector given by the other values.
        /// </summary>
        Guid GetDetectorIdOrZero();
    }

    public interface ICalculateProjectionOutput
    {
        void SetEffectiveVoxelSize(IQuantityValue<DistanceUnit> voxelSize);

        void SetNumberOfProjections(int projections);

        void SetReconstructedDataStorageSpace(IQuantityValue<DataUnit> size);
    }
}
