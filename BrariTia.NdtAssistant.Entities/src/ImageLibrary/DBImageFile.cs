using SQLite;
using SQLiteNetExtensions.Attributes;
using System;

namespace BrariTia.NdtAssistant.Entities.ImageLibrary
{
    /// <summary>
    /// Image file stored in the database.
    /// </summary>
    public class DBImageFile : DatabaseModel, IDBFileSystemEntry
    {
        /// <summary>
        /// Id of the parent directory with which the file is associated.
        /// </summary>
        private const string ParentDirectoryFk = "parent_directory_fk";

        /// <summary>
        /// Name of the file.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Name of the image file.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Hash value of the given image file.
        /// </summary>
        [Indexed]
        public Guid HashValue { get; set; }

        /// <inheritdoc/>
        [ForeignKey(typeof(DBDirectory), Name = ParentDirectoryFk)]
        public Guid? ParentDirectoryId { get; set; }

        /// <inheritdoc/>
        [ManyToOne(nameof(ParentDirectoryId), nameof(DBDirectory.Files))]
        public DBDirectory ParentDirectory { get; set; }
    }
}
