// Stand-in for fo-dicom (Dicom.DicomTag): only the tags this app reads.
namespace Dicom
{
    /// <summary>
    /// A data element tag: group and element number.
    /// </summary>
    public sealed record DicomTag(ushort Group, ushort Element)
    {
        public static readonly DicomTag SamplesPerPixel = new DicomTag(0x0028, 0x0002);
        public static readonly DicomTag PhotometricInterpretation = new DicomTag(0x0028, 0x0004);
        public static readonly DicomTag BitsAllocated = new DicomTag(0x0028, 0x0100);

        /// <summary>
        /// Internal in this stub, whereas fo-dicom declares these tags, like all its DicomTag
        /// fields, as public.
        /// </summary>
        internal static readonly DicomTag TransferSyntaxUID = new DicomTag(0x0002, 0x0010);
        internal static readonly DicomTag Rows = new DicomTag(0x0028, 0x0010);
        internal static readonly DicomTag Columns = new DicomTag(0x0028, 0x0011);
        internal static readonly DicomTag BitsStored = new DicomTag(0x0028, 0x0101);
        internal static readonly DicomTag HighBit = new DicomTag(0x0028, 0x0102);
        internal static readonly DicomTag PixelRepresentation = new DicomTag(0x0028, 0x0103);
        internal static readonly DicomTag PixelData = new DicomTag(0x7FE0, 0x0010);

        public override string ToString() => $"({Group:X4},{Element:X4})";
    }
}
