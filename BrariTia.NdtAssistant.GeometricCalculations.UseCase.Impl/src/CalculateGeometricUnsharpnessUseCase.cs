/*
 * Logs the focal spot and geometric magnification from the input and passes both to the
 * unsharpness calculations. It then logs the resulting geometric unsharpness and writes it to the
 * output. Each Execute reads, computes and sets the output once, with no state kept between calls.
 */
using BrariTia.NdtAssistant.GeometricCalculations.Domain.Contracts;
using BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts;
using Microsoft.Extensions.Logging;

namespace BrariTia.NdtAssistant.GeometricCalculations.UseCase.Impl
{
    internal class CalculateGeometricUnsharpnessUseCase : ICalculateGeometricUnsharpnessUseCase
    {
        private readonly IUnsharpnessCalculations _unsharpnessCalculations;
        private readonly ILogger _logger;

        public CalculateGeometricUnsharpnessUseCase(IUnsharpnessCalculations unsharpnessCalculations, ILogger logger)
        {
            _unsharpnessCalculations = unsharpnessCalculations;
            _logger = logger;
        }

        /// <summary>
        /// Each input getter is called twice, once for the log and once for the calculation, so it
        /// should return the same value both times.
        /// </summary>
        public void Execute(ICalculateGeometricUnsharpnessUseCaseInput input,
                            ICalculateGeometricUnsharpnessUseCaseOutput output)
        {
            _logger.LogInformation($"[{GetType().Name}] Calculating geometric unsharpness with" +
                $"{nameof(input.GetFocalSpot)}={input.GetFocalSpot()}, " +
                $"{nameof(input.GetGeometricMagnification)}={input.GetGeometricMagnification()}");

            var result = _unsharpnessCalculations
                .GeometricUnsharpness(input.GetFocalSpot(), input.GetGeometricMagnification());

            _logger.LogInformation($"[{GetType().Name}] Result is {result}");
            output.SetGeometricUnsharpness(result);
        }
    }
}
