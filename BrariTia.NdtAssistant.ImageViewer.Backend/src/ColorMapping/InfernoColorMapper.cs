/*
 * Maps 16-bit images to 32-bit colors through an interpolated lookup table built from the Inferno
 * color data. The lookup table mapper owns the window level and inversion flag, and the two
 * properties only forward to it.
 */
using ObriTia.ImageHandling;
using ObriTia.ImageHandling.ColorMapping;
using ObriTia.ImageHandling.ImageRendering;
using BrariTia.NdtAssistant.ImageViewer.Backend.Contracts;

namespace BrariTia.NdtAssistant.ImageViewer.Backend.ColorMapping
{
    public class InfernoColorMapper : ColorMapper<Image16Slim>, IHasWindowLevel
    {
        /// <summary>
        /// The lookup table is built from the window level and inversion flag.
        /// </summary>
        private readonly LookupTableMapper _bufferConverter = new LookupTableMapper(
            (l, i) =>
                new InterpolatedLut(ColorData.InfernoData, l, i ? InversionMode.Inverting : InversionMode.NotInverting));

        /// <summary>
        /// Writes into the output buffer the caller supplies and allocates nothing itself.
        /// </summary>
        public override void Map(Image16Slim image, IVCImageBuffer<uint> output)
        {
            _bufferConverter.Apply(image.GetBuffer(), output);
        }

        public WindowLevel WindowLevel
        {
            get => _bufferConverter.WindowLevel;
            // The new level reaches the factory above as its first argument when the mapper builds
            // its table.
            set => _bufferConverter.WindowLevel = value;
        }

        public bool IsInverted
        {
            get => _bufferConverter.IsInverted;
            set => _bufferConverter.IsInverted = value;
        }
    }
}
