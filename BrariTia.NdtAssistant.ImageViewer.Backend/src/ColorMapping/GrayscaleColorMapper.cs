/*
 * Maps 16-bit images into 32-bit pixel buffers by passing each image's buffer to an injected
 * grayscale converter. Window level and inversion live on that converter, so setting them here
 * affects the next Map call.
 */
using BrariTia.NdtAssistant.ImageViewer.Backend.Contracts;
using ObriTia.ImageHandling;
using ObriTia.ImageHandling.ImageRendering;

namespace BrariTia.NdtAssistant.ImageViewer.Backend.ColorMapping
{
    public class GrayscaleColorMapper : ColorMapper<Image16Slim>, IHasWindowLevel
    {
        private readonly Grayscale16To32Bit _bufferConverter;

        public GrayscaleColorMapper(Grayscale16To32Bit bufferConverter)
        {
            _bufferConverter = bufferConverter;
            // Overwrites whatever window the injected converter had, so the full 16-bit range is
            // shown until a caller sets another window.
            WindowLevel = WindowLevel.FullScale16Bit;
        }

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
