using System.Threading.Tasks;

namespace BrariTia.NdtAssistant.FileBrowser.Contracts
{
    /// <summary>
    /// Remembers which cached thumbnail file belongs to which image file.
    /// </summary>
    public interface ICachedThumbnailRepository
    {
        /// <summary>
        /// Returns an empty string when no thumbnail is cached for the origin.
        /// </summary>
        Task<string> GetThumbnailPathOrDefaultAsync(string originPath);

        Task AddThumbnailAsync(string originPath, string thumbnailPath);

        Task DeleteThumbnailAsync(string originPath);
    }
}
