// Stand-in for fo-dicom (Dicom.DicomFile): reads a DICOM Part 10 file (128-byte preamble, "DICM",
// the group 0002 meta information in explicit VR little endian) and its data set in implicit or
// explicit VR little endian. Other transfer syntaxes (compressed, big endian, deflated) raise
// NotSupportedException.
using System;
using System.IO;
using System.Text;

namespace Dicom
{
    public class DicomFile
    {
        internal const string ImplicitVRLittleEndian = "1.2.840.10008.1.2";
        internal const string ExplicitVRLittleEndian = "1.2.840.10008.1.2.1";

        private const uint UndefinedLength = 0xFFFFFFFF;

        private DicomFile(DicomDataset dataset)
        {
            Dataset = dataset;
        }

        public DicomDataset Dataset { get; }

        public static DicomFile Open(string fileName)
        {
            using var reader = new BinaryReader(File.OpenRead(fileName));
            var stream = reader.BaseStream;

            stream.Seek(128, SeekOrigin.Begin);
            if (stream.Length < 132 || Encoding.ASCII.GetString(reader.ReadBytes(4)) != "DICM")
                throw new FormatException($"{fileName} is not a DICOM file (no DICM prefix).");

            var meta = new DicomDataset();
            while (stream.Position + 2 <= stream.Length && PeekGroup(reader) == 0x0002)
                ReadElement(reader, true, meta);

            var syntax = meta.GetString(DicomTag.TransferSyntaxUID);
            if (syntax != ImplicitVRLittleEndian && syntax != ExplicitVRLittleEndian)
                throw new NotSupportedException($"Transfer syntax {syntax} is not supported; only uncompressed little endian is.");

            var dataset = new DicomDataset();
            while (stream.Position < stream.Length)
                ReadElement(reader, syntax == ExplicitVRLittleEndian, dataset);
            return new DicomFile(dataset);
        }

        private static ushort PeekGroup(BinaryReader reader)
        {
            var group = reader.ReadUInt16();
            reader.BaseStream.Seek(-2, SeekOrigin.Current);
            return group;
        }

        /// <summary>
        /// Reads one data element (PS3.5 section 7.1) and adds it to the data set, if given.
        /// Sequences and items of undefined length are skipped up to their delimiter.
        /// </summary>
        private static DicomTag ReadElement(BinaryReader reader, bool explicitVR, DicomDataset? dataset)
        {
            var tag = new DicomTag(reader.ReadUInt16(), reader.ReadUInt16());
            uint length;
            // Items and delimiters (group FFFE) have no VR, whatever the transfer syntax.
            if (explicitVR && tag.Group != 0xFFFE)
            {
                var vr = Encoding.ASCII.GetString(reader.ReadBytes(2));
                if (vr is "OB" or "OD" or "OF" or "OL" or "OV" or "OW" or "SQ" or "SV" or "UC" or "UN" or "UR" or "UT" or "UV")
                {
                    reader.ReadUInt16();
                    length = reader.ReadUInt32();
                }
                else
                {
                    length = reader.ReadUInt16();
                }
            }
            else
            {
                length = reader.ReadUInt32();
            }

            if (length == UndefinedLength)
            {
                SkipUndefinedLength(reader, explicitVR, tag);
                return tag;
            }

            var value = reader.ReadBytes((int)length);
            if (value.Length != length)
                throw new FormatException($"DICOM element {tag} is cut short.");
            dataset?.Add(tag, value);
            return tag;
        }

        private static void SkipUndefinedLength(BinaryReader reader, bool explicitVR, DicomTag tag)
        {
            // An item of undefined length holds data elements up to the item delimiter (FFFE,E00D);
            // a sequence holds items up to the sequence delimiter (FFFE,E0DD).
            var end = tag.Group == 0xFFFE && tag.Element == 0xE000 ? (ushort)0xE00D : (ushort)0xE0DD;
            DicomTag next;
            do
            {
                next = ReadElement(reader, explicitVR, null);
            } while (!(next.Group == 0xFFFE && next.Element == end));
        }
    }
}
