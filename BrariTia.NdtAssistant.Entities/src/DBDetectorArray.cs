using SQLite;
using SQLiteNetExtensions.Attributes;

namespace BrariTia.NdtAssistant.Entities
{
    /// <summary>
    /// Database entry that holds a detector array.
    /// </summary>
    public class DBDetectorArray : DatabaseModel
    {
        /// <summary>
        /// Name of the detector array.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Pixel pitch of the detector in micro-meters.
        /// </summary>
        public virtual int PixelPitchInMicroMeters { get; set; }

        /// <summary>
        /// Horizontal pixel count of the detector array.
        /// </summary>
        public virtual int HorizontalPixelCount { get; set; }

        /// <summary>
        /// Vertical pixel count of the detector array.
        /// </summary>
        public virtual int VerticalPixelCount { get; set; }
    }
}
