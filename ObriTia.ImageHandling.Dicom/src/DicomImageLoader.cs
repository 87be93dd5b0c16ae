/*
 * Opens a DICOM file, rejects anything that is not single-sample, 16-bit-allocated monochrome
 * data, decodes the first frame's pixels as unsigned 16-bit values and wraps them in an image
 * buffer. The private helpers each read one dataset tag and are called by Open before any pixel
 * decoding.
 */
using System;
using System.IO;
using Dicom;
using Dicom.Imaging;
using Dicom.Imaging.Render;

namespace ObriTia.ImageHandling.Dicom {
    /// <summary>
    /// This class loads 16 bit grayscale DICOM images from files
    /// into image buffers.
    /// </summary>
    public class DicomImageLoader : ImageLoading.IImageLoader<ushort>
    {
        public IVCImageBuffer<ushort> Open(string filename)
        {
            // Checked before DicomFile.Open so a missing path raises FileNotFoundException naming
            // the file.
            Verify.Assert<FileNotFoundException>(File.Exists(filename), $"Couldn't find DICOM file at {filename }.");

            var dcm = DicomFile.Open(filename);

            Verify.Assert<NotSupportedException>(Is16BitImage(dcm), "This implementation only supports 16 Bit grayscale images. (BitsAllocated mismatched)");
            Verify.Assert<NotSupportedException>(SamplesPerPixel(dcm) == 1, "This implementation only supports 16 Bit grayscale images. (SamplesPerPixel mismatched)");
            Verify.Assert<NotSupportedException>(IsMonochrome(dcm), "This implementation only supports 16 Bit grayscale images. (PhotometricInterpretation mismatched)");

            // Frame index 0 means only the first frame of a multi-frame file is loaded.
            IPixelData pixels = PixelDataFactory.Create(DicomPixelData.Create(dcm.Dataset), 0);

            ushort[] data = ((GrayscalePixelDataU16)pixels).Data;
            if (IsInverted(dcm))
            {
                // flip the bits if needed
                for (int i = 0; i < data.Length; i++)
                {
                    // MONOCHROME1 stores bright as low values, so bitwise NOT maps v to 65535 - v
                    // (1000 becomes 64535), making the data read like MONOCHROME2.
                    data[i] = (ushort)~(data[i]);
                }
            }

            // Stride equals width, so rows are taken as tightly packed.
            return new VCImageBuffer<ushort>(data, pixels.Width, pixels.Height, pixels.Width);
        }

        private bool Is16BitImage(DicomFile dcm)
        {
            return dcm.Dataset.GetSingleValue<ushort>(DicomTag.BitsAllocated) == 16;
        }
        private bool IsMonochrome(DicomFile dcm)
        {
            var photometricInterpretation = dcm.Dataset.GetString(DicomTag.PhotometricInterpretation);
            return photometricInterpretation == PhotometricInterpretation.Monochrome1.Value || photometricInterpretation == PhotometricInterpretation.Monochrome2.Value;
        }
        private int SamplesPerPixel(DicomFile dcm) 
        { 
            return dcm.Dataset.GetSingleValue<ushort>(DicomTag.SamplesPerPixel); 
        }
        private bool IsInverted(DicomFile dcm)
        {
            // Only MONOCHROME1 counts as inverted; MONOCHROME2 is left unchanged.
            return dcm.Dataset.GetString(DicomTag.PhotometricInterpretation) == PhotometricInterpretation.Monochrome1.Value;
        }
    }
}
