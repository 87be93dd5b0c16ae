/*
 * Computes the effective voxel size, number of projections and estimated storage space for
 * reconstructed data of a CT scan. All input values are read first. When a detector id is given,
 * the pixel pitch and pixel counts of that stored detector array replace the typed-in ones. The
 * domain calculations then run, and the three results are written to the output.
 */
using System.Threading.Tasks;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;
using BrariTia.NdtAssistant.ComputedTomography.UseCase.Contracts;
using BrariTia.NdtAssistant.Devices.Domain.Contract;
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ComputedTomography.UseCase.Impl;

internal class CalculateProjectionUseCase : ICalculateProjectionUseCase
{
    private readonly IDetectorArrayProvider _ddaProvider;
    private readonly IProjectionCalculations _projectionCalculations;

    public CalculateProjectionUseCase(IDetectorArrayProvider ddaProvider,
        IProjectionCalculations projectionCalculations)
    {
        _ddaProvider = ddaProvider;
        _projectionCalculations = projectionCalculations;
    }

    // use case
    public async Task ExecuteAsync(ICalculateProjectionInput input, ICalculateProjectionOutput output)
    {
        // save persistency query
        var pixelPitch = input.GetPixelPitch();
        var horizontalPixelCount = input.GetHorizontalPixelCount();
        var verticalPixelCount = input.GetVerticalPixelCount();
        var magnification = input.GetMagnification();
        var ddaId = input.GetDetectorIdOrZero();
        // A non-empty id makes the stored detector's pitch and both pixel counts override the
        // input's values, while magnification always comes from the input.
        if (ddaId != System.Guid.Empty)
        {
            var dda = await _ddaProvider.GetDetectorArrayAsync(ddaId);
            // The detector holds its pitch as a bare number in micrometres, so it is wrapped in a
            // DistanceValue to match the input's pitch type.
            pixelPitch = new DistanceValue(dda.PixelPitchInMicroMeters, DistanceUnit.MicroMeter);
            horizontalPixelCount = dda.HorizontalPixelCount;
            verticalPixelCount = dda.VerticalPixelCount;
        }

        // domain calculations
        var effectiveVoxelSize = _projectionCalculations.EffectiveVoxelSize(pixelPitch, magnification);
        // Only the horizontal pixel count feeds the projection count. The storage estimate uses
        // both counts.
        var numberOfProjections = _projectionCalculations.NumberOfProjections(horizontalPixelCount);
        var reconstructedDataStorageSpace =
            _projectionCalculations.EstimatedStorageSpace(horizontalPixelCount, verticalPixelCount);

        // write output
        output.SetEffectiveVoxelSize(effectiveVoxelSize);
        output.SetNumberOfProjections(numberOfProjections);
        output.SetReconstructedDataStorageSpace(reconstructedDataStorageSpace);
    }
}
