/*
 * Recognises TIFF and DICOM content in a seekable stream by its signature bytes and reports the
 * matching extension. TryGetExtension tests TIFF first, then DICOM. Each check seeks to the start
 * itself, so one check's leftover position does not disturb the other, but the stream is left
 * moved after the call. ReadShort and ToShort decode the TIFF version field in the byte order
 * named by the header.
 */
using System.IO;
using System.Linq;

namespace BrariTia.NdtAssistant.PortableApp.FileHandling
{
  public static class FileTypeAnalyser
  {
    private const int TiffHeaderSize = 2;
    /// <summary>
    /// Eight bytes covers the TIFF header: the 2-byte order mark, the 2-byte version number and the
    /// 4-byte offset of the first directory.
    /// </summary>
    private const int MinimumTiffSize = 8;
    private const byte IntelMark = 0x49;
    private const byte MotorolaMark = 0x4D;
    private const ushort TiffMagicNumber = 42;
    private static readonly byte[] DicomMagicString =
    {
      0x44,
      0x49,
      0x43,
      0x4D,
    };

    public static bool TryGetExtension(Stream stream, out string extension)
    {
      if (IsTiff(stream))
      {
        extension = ".tiff";
      }
      else if (IsDicom(stream))
      {
        extension = ".dcm";
      }
      else
      {
        extension = string.Empty;
      }

      return !string.IsNullOrEmpty(extension);
    }

    public static bool IsTiff(Stream stream)
    {
      stream.Seek(0, SeekOrigin.Begin);
      if (stream.Length < MinimumTiffSize)
      {
        return false;
      }

      var headerBytes = new byte[TiffHeaderSize];
      _ = stream.Read(headerBytes, 0, headerBytes.Length);

      // Both bytes must be equal and be either the little-endian mark 0x49 or the big-endian mark
      // 0x4D. For example, 49 49 passes and 49 4D fails.
      var hasCorrectMark = headerBytes[0] == headerBytes[TiffHeaderSize - 1]
        && headerBytes[0] is IntelMark or MotorolaMark;
      if (!hasCorrectMark)
      {
        return false;
      }
      var isIntel = headerBytes[0] == IntelMark;

      var hasCorrectHeaderNumber = ReadShort(stream, isIntel) == TiffMagicNumber;
      if (!hasCorrectHeaderNumber)
      {
        return false;
      }

      return true;
    }

    public static bool IsDicom(Stream stream)
    {
      stream.Seek(0, SeekOrigin.Begin);
      // A DICOM file has a 128-byte preamble followed by the four marker bytes, so shorter streams
      // are rejected before seeking.
      if (stream.Length < 128 + DicomMagicString.Length)
      {
        return false;
      }

      stream.Seek(128, SeekOrigin.Begin);
      var magicBytes = new byte[DicomMagicString.Length];
      _ = stream.Read(magicBytes, 0, magicBytes.Length);

      var hasMagicCookieAtCorrectPosition = DicomMagicString.SequenceEqual(magicBytes);
      if (!hasMagicCookieAtCorrectPosition)
      {
        return false;
      }

      return true;
    }

    private static ushort ReadShort(Stream stream, bool isIntel)
    {
      var buffer = new byte[2];
      _ = stream.Read(buffer, 0, buffer.Length);
      return ToShort(isIntel, buffer[0], buffer[1]);
    }

    private static ushort ToShort(bool isIntel, byte b0, byte b1)
    {
      if (isIntel)
        return (ushort)((b1 << 8) | b0);
      else
        return (ushort)((b0 << 8) | b1);
    }
  }
}
