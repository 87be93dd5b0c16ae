using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.Entities;
using BrariTia.NdtAssistant.Entities.ImageLibrary;

namespace BrariTia.NdtAssistant.ImageLibrary
{
    public interface ILocalFilesRepository {
        /// <summary>
        ///Gets the contents of the root directory. 
        /// </summary>
        Task<IReadOnlyList<IDBFileSystemEntry>> GetRootContentsAsync();
        /// <summary>
        /// Gets the contents of the given directory; null means the root.
        /// </summary>
        Task<IReadOnlyList<IDBFileSystemEntry>> GetContentsAsync(Guid? directoryId);
        /// <summary>
        /// Persists the changed name, parent or new record of the given entry.
        /// </summary>
        Task SaveAsync<T>(T entry) where T : DatabaseModel, IDBFileSystemEntry;
        /// <summary>
        /// The manager hides entries with the garbage action from listings rather than deleting
        /// them.
        /// </summary>
        Task MoveToGarbageAsync<T>(T entry) where T:DatabaseModel, IDBFileSystemEntry;
    }
}
