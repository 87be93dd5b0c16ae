/*
 * Reads a 16-bit TIFF through LibTiff, one scanline at a time, into a width-by-height ushort
 * buffer. Before allocating, it rejects missing files, files LibTiff cannot parse, other bit
 * depths and out-of-range sizes. The private helpers all read tags from the same open Tiff handle,
 * which is disposed when Open returns or throws. Signed sample data is converted in place after
 * every row has been copied.
 */
using System;
using System.IO;
using ObriTia.ImageHandling.ImageLoading;
using ObriTia.ImageHandling.ImageOperations;

namespace ObriTia.ImageHandling.Tiff
{
    using BitMiracle.LibTiff.Classic;

    public class MonochromeTiff16ImageLoader : IImageLoader<ushort>
    {
        /// <summary>
        /// Reads 16-bit TIFFs into a ushort buffer, then shifts signed sample values (SampleFormat
        /// INT) into the unsigned range.
        /// </summary>
        private readonly IBufferOperation<IVCImageBuffer<ushort>, ushort> _signedToUnsignedConverter =
            new SignedToUnsignedIntConversion();

        public IVCImageBuffer<ushort> Open(string filename)
        {
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException("Couldn't find TIFF file at " + filename + ".");
            }

            using Tiff tiff = Tiff.Open(filename, "r");

            if (tiff == null)
            {
                throw new FormatException("Couldn't parse " + filename + " as TIFF.");
            }

            if (!Is16BitImage(tiff))
            {
                throw new FormatException("File bit depth should be 16 bit, but is not.");
            }

            int width = GetWidth(tiff);
            int height = GetHeight(tiff);
            int stride = GetStrideInBytes(tiff);

            // Each pixel takes 2 bytes, so the total byte count must fit in an int. The long cast
            // keeps the product from overflowing. For example, 40000 by 30000 gives 2.4e9 bytes,
            // which is above int.MaxValue and is rejected.
            if (width < 0 || height < 0 || (long)width * height * 2 > int.MaxValue)
            {
                throw new InvalidDataException(string.Format("Image dimensions are out of range, width was: {0}, height was: {1}.", width, height));
            }

            // Each scanline must hold at least a full row of 16-bit samples, because the copy
            // below takes width*2 bytes from the row buffer.
            if (stride < (long)width * 2)
            {
                throw new InvalidDataException(string.Format("Stride should be greater or equal to 2*width, but width was: {0}, stride was: {1}.", width, stride));
            }

            // A single row buffer, sized to the scanline, is reused for every row. Any bytes past
            // width*2 are ignored.
            byte[] buffer = new byte[stride];

            VCImageBuffer<ushort> buf = new VCImageBuffer<ushort>(width, height);
            for (int i = 0; i < height; i++)
            {
                tiff.ReadScanline(buffer, i);
                // The destination offset is in bytes: row i starts at 2*i*width. For example, with
                // width 100, row 3 starts at byte 600. The earlier size check keeps this value
                // within int range.
                int offset = 2 * i * width;
                Buffer.BlockCopy(buffer, 0, buf.AsArray(), offset, width * 2);
            }

            // The conversion runs once, after all rows are copied, so it applies to every pixel
            // exactly once, and only when the file's sample format says the data is signed.
            if (IsSigned(tiff))
                _signedToUnsignedConverter.Apply(buf);
            return buf;
        }

        private int GetWidth(Tiff tiff)
        {
            return tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
        }

        private int GetHeight(Tiff tiff)
        {
            return tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
        }

        private int GetStrideInBytes(Tiff tiff)
        {
            return tiff.ScanlineSize();
        }

        private bool IsSigned(Tiff tiff)
        {
            // If the SampleFormat tag is absent, the TIFF default (unsigned) is used, so only an
            // explicit INT marks the data as signed.
            return tiff.GetFieldDefaulted(TiffTag.SAMPLEFORMAT)[0].ToInt() == (int)SampleFormat.INT;
        }

        private bool Is16BitImage(Tiff tiff)
        {
            // Only the first BitsPerSample value is checked against 16.
            return tiff.GetFieldDefaulted(TiffTag.BITSPERSAMPLE)[0].ToShort() == 16;
        }
    }
}
