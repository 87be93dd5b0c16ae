using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ObriTia.ImageHandling.Dicom;
using Xunit;

namespace NdtAssistant.Tests.ImageHandling
{
    public class DicomLoadingTests
    {
        private static readonly ushort[] Pixels = { 0, 40000, 65535, 1234, 7, 32768 };

        /// <summary>
        /// Writes a 3x2 MONOCHROME2 file; the data set starts with a sequence of undefined length.
        /// </summary>
        private static string WriteDicom(string transferSyntax, bool explicitVR)
        {
            var bytes = new List<byte>(new byte[128]);
            bytes.AddRange(Encoding.ASCII.GetBytes("DICM"));
            AddElement(bytes, true, 0x0002, 0x0010, "UI", Encoding.ASCII.GetBytes(transferSyntax + (transferSyntax.Length % 2 == 1 ? "\0" : "")));

            AddElement(bytes, explicitVR, 0x0008, 0x1110, "SQ", null);
            AddElement(bytes, false, 0xFFFE, 0xE000, null, null);
            AddElement(bytes, explicitVR, 0x0008, 0x1150, "UI", Encoding.ASCII.GetBytes("1.2\0"));
            AddElement(bytes, false, 0xFFFE, 0xE00D, null, new byte[0]);
            AddElement(bytes, false, 0xFFFE, 0xE0DD, null, new byte[0]);

            AddElement(bytes, explicitVR, 0x0028, 0x0002, "US", BitConverter.GetBytes((ushort)1));
            AddElement(bytes, explicitVR, 0x0028, 0x0004, "CS", Encoding.ASCII.GetBytes("MONOCHROME2 "));
            AddElement(bytes, explicitVR, 0x0028, 0x0010, "US", BitConverter.GetBytes((ushort)2));
            AddElement(bytes, explicitVR, 0x0028, 0x0011, "US", BitConverter.GetBytes((ushort)3));
            AddElement(bytes, explicitVR, 0x0028, 0x0100, "US", BitConverter.GetBytes((ushort)16));
            AddElement(bytes, explicitVR, 0x0028, 0x0101, "US", BitConverter.GetBytes((ushort)16));
            AddElement(bytes, explicitVR, 0x0028, 0x0102, "US", BitConverter.GetBytes((ushort)15));
            AddElement(bytes, explicitVR, 0x0028, 0x0103, "US", BitConverter.GetBytes((ushort)0));
            var pixelBytes = new byte[Pixels.Length * 2];
            Buffer.BlockCopy(Pixels, 0, pixelBytes, 0, pixelBytes.Length);
            AddElement(bytes, explicitVR, 0x7FE0, 0x0010, "OW", pixelBytes);

            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dcm");
            File.WriteAllBytes(path, bytes.ToArray());
            return path;
        }

        /// <summary>
        /// Items and delimiters are written with explicitVR false; a null value writes undefined
        /// length (FFFFFFFF).
        /// </summary>
        private static void AddElement(List<byte> bytes, bool explicitVR, ushort group, ushort element, string? vr, byte[]? value)
        {
            bytes.AddRange(BitConverter.GetBytes(group));
            bytes.AddRange(BitConverter.GetBytes(element));
            var length = value == null ? 0xFFFFFFFF : (uint)value.Length;
            if (explicitVR && vr is not ("OW" or "SQ"))
            {
                bytes.AddRange(Encoding.ASCII.GetBytes(vr!));
                bytes.AddRange(BitConverter.GetBytes((ushort)length));
            }
            else
            {
                if (explicitVR)
                    bytes.AddRange(Encoding.ASCII.GetBytes(vr + "\0\0"));
                bytes.AddRange(BitConverter.GetBytes(length));
            }
            if (value != null)
                bytes.AddRange(value);
        }

        [Theory]
        [InlineData("1.2.840.10008.1.2.1", true)]
        [InlineData("1.2.840.10008.1.2", false)]
        public void UncompressedDicom_LoadsItsPixels(string transferSyntax, bool explicitVR)
        {
            var path = WriteDicom(transferSyntax, explicitVR);
            try
            {
                var buffer = new DicomImageLoader().Open(path);

                Assert.Equal((3, 2), (buffer.Width, buffer.Height));
                Assert.Equal(Pixels, buffer.AsArray());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void CompressedDicom_IsRefusedAsNotSupported()
        {
            var path = WriteDicom("1.2.840.10008.1.2.4.50", true);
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
