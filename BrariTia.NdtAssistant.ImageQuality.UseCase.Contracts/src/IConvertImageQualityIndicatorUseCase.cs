/*
 * Contract for converting an image quality reading from one form to another. The input gives the
 * source form as an IqiType, together with both a resolution and a duplex number. The output
 * receives a target resolution and a target duplex number.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts
{
    public interface IConvertImageQualityIndicatorUseCase
    {
        void Execute(IConvertImageQualityIndicatorInput input, IConvertImageQualityIndicatorOutput output);
    }

    public interface IConvertImageQualityIndicatorInput
    {
        IqiType GetSourceFormat();

        IQuantityValue<ImageResolutionUnit> GetSourceResolution();

        DuplexNoValues.DuplexNo GetSourceDuplexNo();
    }

    public interface IConvertImageQualityIndicatorOutput
    {
        void SetTargetResolution(IQuantityValue<ImageResolutionUnit> resolution);

        void SetTargetDuplexNo(DuplexNoValues.DuplexNo duplexNo);
    }
}
