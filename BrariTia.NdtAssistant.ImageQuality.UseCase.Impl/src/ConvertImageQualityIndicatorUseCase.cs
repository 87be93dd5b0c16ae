/*
 * Translates an image quality indicator reading from one notation into another, and the source
 * format reported by the input decides the path. Resolution and frequency sources pass their
 * resolution to the injected duplex estimator, and the output receives both the estimated duplex
 * number and the unchanged resolution. Duplex number sources instead look up their resolution in
 * the table returned by the statically imported DuplexNoValues.ToDictionary.
 */
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;
using static BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures.DuplexNoValues;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Impl
{
    public class ConvertImageQualityIndicatorUseCase : IConvertImageQualityIndicatorUseCase
    {
        /// <summary>
        /// Used only on the resolution path; the duplex number path reads the static table instead.
        /// </summary>
        private readonly IDuplexEstimator _duplexEstimator;

        public ConvertImageQualityIndicatorUseCase(IDuplexEstimator duplexEstimator)
        {
            _duplexEstimator = duplexEstimator;
        }

        public void Execute(IConvertImageQualityIndicatorInput input, IConvertImageQualityIndicatorOutput output)
        {
            // Resolution and frequency sources share one path because both carry a resolution
            // directly. Any other IqiType value falls through the switch silently and leaves the
            // output untouched.
            switch (input.GetSourceFormat())
            {
                case IqiType.Resolution:
                case IqiType.Frequency:
                    ExecuteFromType38(input, output);
                    break;
                case IqiType.DuplexNo:
                    ExecuteFromDuplexNo(input, output);
                    break;
            }
        }

        private void ExecuteFromType38(IConvertImageQualityIndicatorInput input, IConvertImageQualityIndicatorOutput output)
        {
            var sourceResolution = input.GetSourceResolution();
            var duplexNo = _duplexEstimator.GetDuplexNoForResolution(sourceResolution);
            output.SetTargetDuplexNo(duplexNo);
            output.SetTargetResolution(sourceResolution);
        }

        private void ExecuteFromDuplexNo(IConvertImageQualityIndicatorInput input, IConvertImageQualityIndicatorOutput output)
        {
            var duplexNo = input.GetSourceDuplexNo();
            // Only the resolution is written here; the output's duplex number setter is never
            // called on this path.
            var resolution = ToDictionary()[duplexNo];
            output.SetTargetResolution(resolution);
        }
    }
}
