/*
 * Contract for computing geometric magnification from the focus-object and focus-detector
 * distances. The result goes to the output as a plain double with no unit.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts
{
    public interface ICalculateMagnificationUseCase
    {
        void Execute(ICalculateMagnificationInput input, ICalculateMagnificationOutput output);
    }

    public interface ICalculateMagnificationInput
    {
        IQuantityValue<DistanceUnit> GetFocusObjectDistance();

        IQuantityValue<DistanceUnit> GetFocusDetectorDistance();
    }

    public interface ICalculateMagnificationOutput
    {
        void SetGeometricMagnification(double magnification);
    }
}
