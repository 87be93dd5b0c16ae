/*
 * Maps 16-bit images to 32-bit colors through an interpolated lookup table built from the Turbo
 * color data. Window level and inversion are stored on the lookup table mapper and forwarded
 * unchanged.
 */
using ObriTia.ImageHandling;
using ObriTia.ImageHandling.ColorMapping;
using ObriTia.ImageHandling.ImageRendering;
using BrariTia.NdtAssistant.ImageViewer.Backend.Contracts;

namespace BrariTia.NdtAssistant.ImageViewer.Backend.ColorMapping
{
    public class TurboColorMapper : ColorMapper<Image16Slim>, IHasWindowLevel
    {
        /// <summary>
        /// The factory receives the level and the inverted flag, where true selects
        /// InversionMode.Inverting and false selects NotInverting.
        /// </summary>
        private readonly LookupTableMapper _bufferConverter = new LookupTableMapper(
            (l, i) =>
                new InterpolatedLut(ColorData.TurboData, l, i ? InversionMode.Inverting : InversionMode.NotInverting));

        public override void Map(Image16Slim image, IVCImageBuffer<uint> output)
        {
            _bufferConverter.Apply(image.GetBuffer(), output);
        }

        public WindowLevel WindowLevel
        {
            get => _bufferConverter.WindowLevel;
            set => _bufferConverter.WindowLevel = value;
        }

        public bool IsInverted
        {
            get => _bufferConverter.IsInverted;
            set => _bufferConverter.IsInverted = value;
        }
    }
}
