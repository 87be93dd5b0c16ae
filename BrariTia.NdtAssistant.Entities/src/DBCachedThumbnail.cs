using SQLite;
using SQLiteNetExtensions.Attributes;

namespace BrariTia.NdtAssistant.Entities
{
    /// <summary>
    /// Cached thumbnail preview of an image file.
    /// </summary>
    public class DBCachedThumbnail : DatabaseModel
    {
        /// <summary>
        /// Path to the original image file.
        /// </summary>
        [Indexed]
        public string OriginPath { get; set; }

        /// <summary>
        /// Path to the thumbnail image.
        /// </summary>
        public string ThumbnailPath { get; set; }
    }
}
