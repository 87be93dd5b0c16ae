using ObriTia.ImageHandling;
using ObriTia.ImageHandling.ColorMapping;
using ObriTia.ImageHandling.ImageRendering;
using ObriTia.ImageHandling.Primitives;
using Xunit;

namespace NdtAssistant.Tests.ImageHandling
{
    public class RenderingTests
    {
        private static uint[] Render(LookupTableMapper mapper, params ushort[] pixels)
        {
            var output = new VCImageBuffer<uint>(pixels.Length, 1);
            mapper.Apply(new VCImageBuffer<ushort>(pixels, pixels.Length, 1, pixels.Length), output);
            return output.AsArray();
        }

        [Fact]
        public void HistogramOfRectangle_CountsOnlyPixelsInside()
        {
            IHasHistogram image = new Image16Slim(new VCImageBuffer<ushort>(new ushort[] { 0, 65535, 100, 0, 65535, 300 }, 3, 2, 3));

            var histogram = image.GetHistogram(new Rectangle(1, 0, 2, 2), resolution: 4);

            Assert.Equal(new[] { 2, 0, 0, 0, 2 }, histogram.AsArray());
        }

        [Fact]
        public void GrayscaleWindowLevel_StretchesTheWindow_AndInverts()
        {
            var mapper = new Grayscale16To32Bit { WindowLevel = new WindowLevel { Min = 1000, Max = 2000 } };

            Assert.Equal(new[] { 0xFF000000, 0xFF7F7F7F, 0xFFFFFFFF }, Render(mapper, 500, 1500, 2500));

            mapper.IsInverted = true;
            Assert.Equal(new[] { 0xFFFFFFFF, 0xFF7F7F7F, 0xFF000000 }, Render(mapper, 500, 1500, 2500));
        }

        [Fact]
        public void ViridisMap_GivesThePaletteEnds()
        {
            var mapper = new LookupTableMapper((l, i) =>
                new InterpolatedLut(ColorData.ViridisData, l, i ? InversionMode.Inverting : InversionMode.NotInverting));

            // Viridis runs from #440154 to #FDE725; the four-place data, truncated, gives 0x53 and 0x24.
            Assert.Equal(new[] { 0xFF440153, 0xFFFDE724 }, Render(mapper, 0, 65535));
        }
    }
}
