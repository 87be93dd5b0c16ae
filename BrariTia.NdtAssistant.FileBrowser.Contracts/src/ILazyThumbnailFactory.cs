/*
 * Makes a lazily loadable thumbnail for the file at a path.
 */
namespace BrariTia.NdtAssistant.FileBrowser.Contracts
{
    public interface ILazyThumbnailFactory
    {
        ILazyLoadableThumbnail GetThumbnail(string path);
    }
}
