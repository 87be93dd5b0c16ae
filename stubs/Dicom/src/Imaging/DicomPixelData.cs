// Stand-in for fo-dicom (Dicom.Imaging.DicomPixelData): the image pixel module of a data set.
namespace Dicom.Imaging
{
    public class DicomPixelData
    {
        private DicomPixelData(DicomDataset dataset)
        {
            Dataset = dataset;
        }

        internal DicomDataset Dataset { get; }

        internal int Width => Dataset.GetSingleValue<ushort>(DicomTag.Columns);
        internal int Height => Dataset.GetSingleValue<ushort>(DicomTag.Rows);

        public static DicomPixelData Create(DicomDataset dataset)
        {
            return new DicomPixelData(dataset);
        }
    }
}
