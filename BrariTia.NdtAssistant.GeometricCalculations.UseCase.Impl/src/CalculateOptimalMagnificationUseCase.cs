/*
 * Derives a set of setup values from the pixel pitch, focal spot, chosen definition and
 * focus-detector distance. Detector unsharpness from the pitch drives the choice of optimal
 * magnification. That magnification then drives the geometric unsharpness, the object-plane image
 * unsharpness and the focus-object distance that produces it. Each value is written to the output
 * as soon as it is known, so the output receives five setters in a fixed order.
 */
using BrariTia.NdtAssistant.GeometricCalculations.Domain.Contracts;
using BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts;

namespace BrariTia.NdtAssistant.GeometricCalculations.UseCase.Impl
{
    public class CalculateOptimalMagnificationUseCase : ICalculateOptimalMagnificationUseCase
    {
        private readonly IMagnificationCalculations _magnificationCalculations;
        private readonly IUnsharpnessCalculations _unsharpnessCalculations;

        public CalculateOptimalMagnificationUseCase(IMagnificationCalculations magnificationCalculations,
            IUnsharpnessCalculations unsharpnessCalculations)
        {
            _magnificationCalculations = magnificationCalculations;
            _unsharpnessCalculations = unsharpnessCalculations;
        }

        public void Execute(ICalculateOptimalMagnificationInput input, ICalculateOptimalMagnificationOutput output)
        {
            var unsharpness = _unsharpnessCalculations.DetectorUnsharpness(input.GetPixelPitch());
            output.SetDetectorUnsharpness(unsharpness);

            // Every branch of the switch, including default, assigns this, so the initial zero
            // never reaches the output.
            var magnification = 0.0;

            // ISO and ASTM_E select their own formulas, and any other definition value falls
            // through to the generic OptimalMagnification.
            switch (input.GetDefinition())
            {
                case OptimalMagnificationDefinition.ISO:
                magnification = _magnificationCalculations
                    .OptimalMagnificationIso(unsharpness, input.GetFocalSpot());
                break;
                case OptimalMagnificationDefinition.ASTM_E:
                magnification = _magnificationCalculations
                    .OptimalMagnificationAstm(unsharpness, input.GetFocalSpot());
                break;
                default:
                magnification = _magnificationCalculations
                    .OptimalMagnification(unsharpness, input.GetFocalSpot());
                break;
            }

            _magnificationCalculations.OptimalMagnification(unsharpness, input.GetFocalSpot());

            output.SetOptimalMagnification(magnification);

            var geometricUnsharpenss = _unsharpnessCalculations
                .GeometricUnsharpness(input.GetFocalSpot(), magnification);

            output.SetGeometricUnshaprpness(geometricUnsharpenss);

            var imageUnsharpness = _unsharpnessCalculations
                .ImageUnsharpnessObjectPlane(unsharpness, magnification, input.GetFocalSpot());

            output.SetImageUnsharpness(imageUnsharpness);

            // The focus-object distance is worked back from the chosen magnification and the given
            // focus-detector distance, giving where to place the object for that magnification.
            var focusObjectDistance = _magnificationCalculations
                .FocusObjectDistanceForMagnification(input.GetFocusDetectorDistance(), magnification);

            output.SetFocusObjectDistance(focusObjectDistance);
        }
    }
}
