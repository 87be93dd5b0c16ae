// Stand-in for fo-dicom (Dicom.DicomDataset): the top-level elements of a file, as raw
// little-endian values.
using System;
using System.Collections.Generic;
using System.Text;

namespace Dicom
{
    public class DicomDataset
    {
        private readonly Dictionary<DicomTag, byte[]> _values = new Dictionary<DicomTag, byte[]>();

        internal void Add(DicomTag tag, byte[] value) => _values[tag] = value;

        internal bool Contains(DicomTag tag) => _values.ContainsKey(tag);

        internal byte[] GetValue(DicomTag tag)
        {
            if (!_values.TryGetValue(tag, out var value))
                throw new FormatException($"DICOM element {tag} is missing.");
            return value;
        }

        /// <summary>
        /// First value of a US (unsigned short) element.
        /// </summary>
        public T GetSingleValue<T>(DicomTag tag)
        {
            if (typeof(T) != typeof(ushort))
                throw new NotSupportedException($"Reading {typeof(T).Name} values is not supported.");
            var value = GetValue(tag);
            if (value.Length < 2)
                throw new FormatException($"DICOM element {tag} holds no value.");
            return (T)(object)BitConverter.ToUInt16(value, 0);
        }

        /// <summary>
        /// Text value with the trailing padding (space or NUL) removed.
        /// </summary>
        public string GetString(DicomTag tag)
        {
            return Encoding.ASCII.GetString(GetValue(tag)).TrimEnd(' ', '\0');
        }
    }
}
