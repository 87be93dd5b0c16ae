/*
 * Reads the focus-object and focus-detector distances from the input and asks the magnification
 * calculations for the geometric magnification they define. That single value goes to the output,
 * with no logging or state.
 */
using BrariTia.NdtAssistant.GeometricCalculations.Domain.Contracts;
using BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts;

namespace BrariTia.NdtAssistant.GeometricCalculations.UseCase.Impl
{
    public class CalculateMagnificationUseCase : ICalculateMagnificationUseCase
    {
        private readonly IMagnificationCalculations _magnificationCalculations;


        public CalculateMagnificationUseCase(IMagnificationCalculations magnificationCalculations)
        {
            _magnificationCalculations = magnificationCalculations;
        }

        public void Execute(ICalculateMagnificationInput input, ICalculateMagnificationOutput output)
        {
            var focusObjectDistance = input.GetFocusObjectDistance();
            var focusDetectorDistance = input.GetFocusDetectorDistance();
            // The arguments are in the order focus-object distance, then focus-detector distance,
            // matching QuickCalculateUseCase.
            var magnification = _magnificationCalculations
                .MagnificationFromGeometry(focusObjectDistance, focusDetectorDistance);

            output.SetGeometricMagnification(magnification);
        }
    }
}
