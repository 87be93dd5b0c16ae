using SQLite;
using SQLiteNetExtensions.Attributes;
using System;
using System.Collections.Generic;

namespace BrariTia.NdtAssistant.Entities.ImageLibrary
{
    /// <summary>
    /// Directory in the image library.
    /// </summary>
    public class DBDirectory : DatabaseModel, IDBFileSystemEntry
    {
        /// <summary>
        /// Id of the parent directory.
        /// </summary>
        private const string ParentDirectoryFk = "parent_directory_fk";

        /// <inheritdoc/>
        public string Name { get; set; }

        /// <inheritdoc/>
        [ForeignKey(typeof(DBDirectory), Name = ParentDirectoryFk)]
        public Guid? ParentDirectoryId { get; set; }

        /// <inheritdoc/>
        [ManyToOne(nameof(ParentDirectoryId), nameof(SubDirectories))]
        public DBDirectory ParentDirectory { get; set; }

        /// <summary>
        /// Sub-directories of this directory.
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<DBDirectory> SubDirectories { get; set; }

        /// <summary>
        /// Files in the directory.
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<DBImageFile> Files { get; set; }
    }
}
