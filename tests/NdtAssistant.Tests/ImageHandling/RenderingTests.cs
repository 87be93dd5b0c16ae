/*
 * Checks that a histogram taken over a rectangle counts only the pixels inside it.
 */
using ObriTia.ImageHandling;
using ObriTia.ImageHandling.Primitives;
using Xunit;

namespace NdtAssistant.Tests.ImageHandling
{
    public class RenderingTests
    {
        [Fact]
        public void HistogramOfRectangle_CountsOnlyPixelsInside()
        {
            IHasHistogram image = new Image16Slim(new VCImageBuffer<ushort>(new ushort[] { 0, 65535, 100, 0, 65535, 300 }, 3, 2, 3));

            // Inside are 65535, 100, 65535 and 300. The five expected bins put 100 and 300 in the
            // first and both 65535s in the last.
            var histogram = image.GetHistogram(new Rectangle(1, 0, 2, 2), resolution: 4);

            Assert.Equal(new[] { 2, 0, 0, 0, 2 }, histogram.AsArray());
        }
    }
}
