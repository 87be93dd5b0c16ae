/*
 * A file system entry that is a file; it adds no members.
 */
namespace BrariTia.NdtAssistant.FileBrowser.Contracts
{
    public interface IFile : IFileSystemEntry
    {
    }
}
