using System;

namespace BrariTia.NdtAssistant.Entities.ImageLibrary
{
    /// <summary>
    /// Defines general methods and structure of a file system entry.
    /// </summary>
    public interface IDBFileSystemEntry : IDatabaseModel
    {
        /// <summary>
        /// Name of the entry.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Id of the parent directory of the entry.
        /// </summary>
        Guid? ParentDirectoryId { get; set; }

        /// <summary>
        /// Parent directory of the entry.
        /// </summary>
        DBDirectory ParentDirectory { get; set; }
    }
}
