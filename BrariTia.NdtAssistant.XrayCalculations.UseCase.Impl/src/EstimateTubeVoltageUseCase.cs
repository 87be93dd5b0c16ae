/*
 * Asks an injected estimator for the maximum tube voltage for a material and wall thickness,
 * reports it, and flags whether it is out of specification. An InvalidOperationException from the
 * estimator is logged and reported as an invalid value, with no voltage set. An
 * ArgumentOutOfRangeException is treated as out of specification, and the voltage is read from the
 * exception's data.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.XrayCalculations.UseCase.Contracts;
using BrariTia.NdtAssistant.XrayStandards.Domain.Contracts;
using Microsoft.Extensions.Logging;
using System;

namespace BrariTia.NdtAssistant.XrayCalculations.UseCase.Impl
{
    public class EstimateTubeVoltageUseCase : IEstimateTubeVoltageUseCase
    {
        private readonly ILogger _logger;
        private readonly ITubeVoltageEstimator _tubeVoltageEstimator;

        public EstimateTubeVoltageUseCase(
            ITubeVoltageEstimator tubeVoltageEstimator,
            ILogger logger)
        {
            _tubeVoltageEstimator = tubeVoltageEstimator;
            _logger = logger;
        }        

        public void Execute(IEstimateTubeVoltageInput input, IEstimateTubeVoltageOutput output)
        {
            var material = input.Material;
            var wallThickness = input.WallThickness;

            try
            {               
                VoltageValue maximumVoltage = _tubeVoltageEstimator.GetMaximumVoltage(
                    material, 
                    wallThickness);

                output.SetTubeVoltage(maximumVoltage);
                output.SetOutOfSpecification(false);
            }
            catch (InvalidOperationException ioe)
            {
                _logger.LogError($"[{GetType().Name}] {ioe.GetType().Name}: {ioe}");

                output.NotifyInvalidValue(ioe.Message);
                return;
            }
            catch (ArgumentOutOfRangeException aore)
            {
                // This expects the estimator to store the voltage in the exception's Data under
                // "MaximumVoltage", and any other stored type makes this cast throw.
                var maximumVoltage = (IQuantityValue<VoltageUnit>)aore.Data["MaximumVoltage"];

                output.SetTubeVoltage(maximumVoltage);
                output.SetOutOfSpecification(true);
            }
        }
    }
}
