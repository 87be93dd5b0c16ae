/*
 * Computes image unsharpness in two steps. Geometric unsharpness comes first, from the focal spot
 * and magnification. It is then combined with the same magnification and the detector's spatial
 * resolution by the cubic-root calculation. Inputs are logged before the work and the result after
 * it. Only the combined value reaches the output; the intermediate geometric unsharpness is not
 * exposed.
 */
using BrariTia.NdtAssistant.GeometricCalculations.Domain.Contracts;
using BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts;
using Microsoft.Extensions.Logging;

namespace BrariTia.NdtAssistant.GeometricCalculations.UseCase.Impl
{
    public class CalculateImageUnsharpnessUseCase : ICalculateImageUnsharpnessUseCase
    {
        private readonly IUnsharpnessCalculations _unsharpnessCalculations;
        private readonly ILogger _logger;

        public CalculateImageUnsharpnessUseCase(ILogger logger, IUnsharpnessCalculations unsharpnessCalculations)
        {
            _logger = logger;
            _unsharpnessCalculations = unsharpnessCalculations;
        }

        public void Execute(ICalculateImageUnsharpnessInput input, ICalculateImageUnsharpnessOutput output)
        {
            _logger.LogInformation($"[{GetType().Name}] Calculating image unsharpness with " +
                $"FS={input.GetFocalSpot()}, " +
                $"m={input.GetGeometricMagnification()}, " +
                $"Srb={input.GetSpatialResolutionOfDetector()}");

            var geometricUnsharpness = _unsharpnessCalculations.GeometricUnsharpness(input.GetFocalSpot(),
                input.GetGeometricMagnification());

            // Magnification is passed again alongside the geometric unsharpness derived from it,
            // so both calls must see the same magnification value.
            var result = _unsharpnessCalculations.ImageUnsharpnessCubicRoot(
                geometricUnsharpness, 
                input.GetGeometricMagnification(), input.GetSpatialResolutionOfDetector());

            _logger.LogInformation($"[{GetType().Name}] Result is {result}");
            output.SetImageUnsharpness(result);
        }
    }
}
