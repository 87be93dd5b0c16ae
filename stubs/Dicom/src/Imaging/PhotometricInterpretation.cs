// Stand-in for fo-dicom (Dicom.Imaging.PhotometricInterpretation): the two grey scale values.
namespace Dicom.Imaging
{
    /// <summary>
    /// Only the two grey scale values exist here; fo-dicom also defines the colour ones and a Parse
    /// method.
    /// </summary>
    public class PhotometricInterpretation
    {
        public static readonly PhotometricInterpretation Monochrome1 = new PhotometricInterpretation("MONOCHROME1");
        public static readonly PhotometricInterpretation Monochrome2 = new PhotometricInterpretation("MONOCHROME2");

        private PhotometricInterpretation(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
