namespace BrariTia.NdtAssistant.FileBrowser.Contracts
{
    /// <summary>
    /// A file the thumbnail source can read.
    /// </summary>
    public interface IImageFile : IFile
    {
        ILazyLoadableThumbnail Thumbnail { get; }
    }
}
