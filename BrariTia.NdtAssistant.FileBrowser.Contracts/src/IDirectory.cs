/*
 * A directory entry whose child entries are fetched asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrariTia.NdtAssistant.FileBrowser.Contracts
{
    public interface IDirectory : IFileSystemEntry
    {
        Task<IEnumerable<IFileSystemEntry>> GetChildren();
    }
}
