/*
 * Computes, in one pass, the magnification, geometric unsharpness, detector unsharpness and
 * object-plane image unsharpness for a given setup. It works from the input's two distances, focal
 * spot and pixel pitch. Here magnification comes from the actual geometry rather than from an
 * optimal-magnification formula. Every value is computed before any is written, so the output
 * receives all four setters together at the end.
 */
using BrariTia.NdtAssistant.Devices.Domain.Contract;
using BrariTia.NdtAssistant.GeometricCalculations.Domain.Contracts;
using BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts;

namespace BrariTia.NdtAssistant.GeometricCalculations.UseCase.Impl
{
    public class QuickCalculateUseCase : IQuickCalculateUseCase
    {
        private readonly IUnsharpnessCalculations _unsharpnessCalculations;
        private readonly IMagnificationCalculations _magnificationCalculations;
        private readonly IDetectorArrayProvider _detectorArrayRepository;

        public QuickCalculateUseCase(IUnsharpnessCalculations unsharpnessCalculations,
            IMagnificationCalculations magnificationCalculations, IDetectorArrayProvider detectorArrayRepository)
        {
            _unsharpnessCalculations = unsharpnessCalculations;
            _magnificationCalculations = magnificationCalculations;
            _detectorArrayRepository = detectorArrayRepository;
        }

        public void Execute(IQuickCalculateInput input, IQuickCalculateOutput output)
        {
            var focusObjectDistance = input.GetFocusObjectDistance();
            var focusDetectorDistance = input.GetFocusDetectorDistance();
            var focalSpot = input.GetFocalSpot();
            var pitch = input.GetPixelPitch();

            // Magnification is computed first because both the geometric and the image unsharpness
            // depend on it.
            var magnification = _magnificationCalculations
                .MagnificationFromGeometry(focusObjectDistance, focusDetectorDistance);

            var geometricUnsharpness = _unsharpnessCalculations
                .GeometricUnsharpness(focalSpot, magnification);

            // Detector unsharpness depends only on the pixel pitch, not on the geometry.
            var detectorUnsharpness = _unsharpnessCalculations.DetectorUnsharpness(pitch);

            // The object-plane image unsharpness is built from detector unsharpness, as in
            // CalculateOptimalMagnificationUseCase.
            var imageUnsharpness = _unsharpnessCalculations.ImageUnsharpnessObjectPlane(detectorUnsharpness,
                magnification, focalSpot);

            output.SetMagnification(magnification);
            output.SetGeometricUnsharpness(geometricUnsharpness);
            output.SetDetectorUnsharpness(detectorUnsharpness);
            output.SetImageUnsharpness(imageUnsharpness);
        }
    }
}
