/*
 * Asynchronously builds the directory tree rooted at a given path.
 */
using System.Threading.Tasks;

namespace BrariTia.NdtAssistant.FileBrowser.Contracts
{
    public interface IFileSystemTreeFactory
    {
        Task<IDirectory> GetRootEntry(string path);
    }
}
