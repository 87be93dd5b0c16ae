namespace BrariTia.NdtAssistant.FileBrowser.Contracts
{
    /// <summary>
    /// An entry of a browsable file tree: a directory or a file.
    /// </summary>
    public interface IFileSystemEntry
    {
        string Name { get; }

        string FullPath { get; }

        /// <summary>
        /// Parent directory; a root is its own parent or has none.
        /// </summary>
        IDirectory Parent { get; }
    }
}
