/*
 * Writes small 16-bit grey TIFFs with a chosen sample format and reads them back through
 * ImageFactorySelector with the grey TIFF factory. Unsigned samples must come back as written, and
 * signed ones shifted into the unsigned range.
 */
using System;
using System.IO;
using BitMiracle.LibTiff.Classic;
using ObriTia.ImageHandling;
using ObriTia.ImageHandling.ImageLoading;
using ObriTia.ImageHandling.Tiff;
using Xunit;

namespace NdtAssistant.Tests.ImageHandling
{
    public class TiffLoadingTests
    {
        /// <summary>
        /// Rows are two pixels wide, so pixels needs an even length, and all rows go into one
        /// strip.
        /// </summary>
        private static ushort[] LoadThroughSelector(SampleFormat format, ushort[] pixels)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".tif");
            try
            {
                using (var tiff = Tiff.Open(path, "w"))
                {
                    tiff.SetField(TiffTag.IMAGEWIDTH, 2);
                    tiff.SetField(TiffTag.IMAGELENGTH, pixels.Length / 2);
                    tiff.SetField(TiffTag.BITSPERSAMPLE, 16);
                    tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                    tiff.SetField(TiffTag.SAMPLEFORMAT, format);
                    tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                    tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                    tiff.SetField(TiffTag.ROWSPERSTRIP, pixels.Length / 2);
                    for (var y = 0; y < pixels.Length / 2; y++)
                    {
                        var row = new byte[4];
                        // BlockCopy counts bytes, so row y starts at byte y * 4 of the ushort
                        // array: two pixels of two bytes each.
                        Buffer.BlockCopy(pixels, y * 4, row, 0, 4);
                        tiff.WriteScanline(row, y);
                    }
                }

                var selector = new ImageFactorySelector(new IImageFactory[] { new GrayscaleTiffFactory(new MonochromeTiff16ImageLoader()) });
                // The cast expects the selector to return an Image16Slim for this file.
                return ((Image16Slim)selector.Read(path)).GetBuffer().AsArray();
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void UnsignedTiff_LoadsAsWritten_EvenWhenAllPixelsAreBright()
        {
            // Every value but 32767 has its top bit set, and with SampleFormat UINT they must
            // still come back unchanged.
            var pixels = new ushort[] { 40000, 32767, 65535, 50000 };

            Assert.Equal(pixels, LoadThroughSelector(SampleFormat.UINT, pixels));
        }

        [Fact]
        public void SignedTiff_IsShiftedToUnsignedByItsSampleFormat()
        {
            var pixels = new ushort[] { unchecked((ushort)(short)-32768), unchecked((ushort)(short)-1), 0, 1000 };

            // Signed samples move up by 32768: -32768 becomes 0, -1 becomes 0x7FFF, 0 becomes
            // 0x8000 and 1000 becomes 0x8000 + 1000.
            Assert.Equal(new ushort[] { 0, 0x7FFF, 0x8000, 0x8000 + 1000 }, LoadThroughSelector(SampleFormat.INT, pixels));
        }
    }
}
