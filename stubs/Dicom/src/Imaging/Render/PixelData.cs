// Stand-in for fo-dicom (Dicom.Imaging.Render): decodes one frame of native (uncompressed) 16-bit
// unsigned grey scale pixel data (16 bits allocated, one sample, as DicomImageLoader checks first);
// signed data raise NotSupportedException.
using System;

namespace Dicom.Imaging.Render
{
    public interface IPixelData
    {
        int Width { get; }
        int Height { get; }
    }

    public class GrayscalePixelDataU16 : IPixelData
    {
        internal GrayscalePixelDataU16(int width, int height, ushort[] data)
        {
            Width = width;
            Height = height;
            Data = data;
        }

        public int Width { get; }
        public int Height { get; }
        public ushort[] Data { get; }
    }

    public static class PixelDataFactory
    {
        public static IPixelData Create(DicomPixelData pixelData, int frame)
        {
            var dataset = pixelData.Dataset;
            if (dataset.Contains(DicomTag.PixelRepresentation) && dataset.GetSingleValue<ushort>(DicomTag.PixelRepresentation) != 0)
                throw new NotSupportedException("Signed pixel data is not supported.");

            var width = pixelData.Width;
            var height = pixelData.Height;
            var bytes = dataset.GetValue(DicomTag.PixelData);
            var frameBytes = width * height * 2;
            var data = new ushort[width * height];
            Buffer.BlockCopy(bytes, frame * frameBytes, data, 0, frameBytes);

            // Only the bits from HighBit down BitsStored bits hold the value (PS3.5 section 8.1.1).
            var bitsStored = dataset.Contains(DicomTag.BitsStored) ? dataset.GetSingleValue<ushort>(DicomTag.BitsStored) : 16;
            var highBit = dataset.Contains(DicomTag.HighBit) ? dataset.GetSingleValue<ushort>(DicomTag.HighBit) : bitsStored - 1;
            if (bitsStored < 16)
            {
                var shift = highBit + 1 - bitsStored;
                var mask = (1 << bitsStored) - 1;
                for (var i = 0; i < data.Length; i++)
                    data[i] = (ushort)((data[i] >> shift) & mask);
            }

            return new GrayscalePixelDataU16(width, height, data);
        }
    }
}
