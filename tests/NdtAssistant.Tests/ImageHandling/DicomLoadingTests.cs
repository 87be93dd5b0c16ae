/*
 * Checks DicomImageLoader on files written by ImageViewerTests.WriteDicom. Grey 16-bit
 * single-sample images load as a 3 x 1 buffer of the test pixels, inverted for MONOCHROME1. Files
 * with 8 bits allocated, three samples or RGB throw NotSupportedException. Each test deletes its
 * temporary file in finally, even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using NdtAssistant.Tests.ImageViewer;
using ObriTia.ImageHandling.Dicom;
using Xunit;

namespace NdtAssistant.Tests.ImageHandling
{
    /// <summary>
    /// The DICOM loader's own rules: it takes 16-bit single-sample grey only, and turns MONOCHROME1 round.
    /// </summary>
    public class DicomLoadingTests
    {
        [Theory]
        [InlineData("MONOCHROME2", false)]
        [InlineData("MONOCHROME1", true)]
        public void GreyDicom_LoadsItsPixels_InvertedWhenMonochrome1(string photometric, bool inverted)
        {
            var path = ImageViewerTests.WriteDicom(photometric);
            try
            {
                var buffer = new DicomImageLoader().Open(path);

                Assert.Equal((3, 1), (buffer.Width, buffer.Height));
                // MONOCHROME1 gives 65535 minus each value, so 500, 1500 and 2500 come back as
                // 65035, 64035 and 63035.
                Assert.Equal(ImageViewerTests.Pixels.Select(p => inverted ? (ushort)(65535 - p) : p), buffer.AsArray());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData("MONOCHROME2", 1, 8)]
        [InlineData("MONOCHROME2", 3, 16)]
        [InlineData("RGB", 1, 16)]
        public void DicomThatIsNot16BitSingleSampleGrey_IsRefusedAsNotSupported(string photometric, int samplesPerPixel, int bitsAllocated)
        {
            // Each case breaks one rule: 8 bits allocated, three samples per pixel, or RGB with
            // one sample.
            var path = ImageViewerTests.WriteDicom(photometric, samplesPerPixel, bitsAllocated);
            try
            {
                Assert.Throws<NotSupportedException>(() => new DicomImageLoader().Open(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
