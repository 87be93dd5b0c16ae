/*
 * Maps an origin path to a cached thumbnail path in a SQLite table, with lookup, upsert and delete
 * each keyed on the origin path. Every method first queries DBCachedThumbnail rows through the
 * shared DBContext of the injected connection provider.
 */
using BrariTia.NdtAssistant.Entities;
using BrariTia.NdtAssistant.EntityAccess;
using BrariTia.NdtAssistant.FileBrowser.Contracts;
using System.Threading.Tasks;
using SQLite;

namespace NdtAssistant.Repositories;

public class CachedThumbnailRepository : ICachedThumbnailRepository
{
    private readonly DatabaseConnectionProvider _dbConnection;

    public CachedThumbnailRepository(DatabaseConnectionProvider dbConnection)
    {
        _dbConnection = dbConnection;
    }

    /// <summary>
    /// An empty string, not null, signals that no thumbnail is cached for the origin path.
    /// </summary>
    public async Task<string> GetThumbnailPathOrDefaultAsync(string originPath)
    {
        var cachedThumbnail = await _dbConnection.DBContext
            .Table<DBCachedThumbnail>()
            .Where(e => e.OriginPath == originPath)
            .FirstOrDefaultAsync();

        return cachedThumbnail?.ThumbnailPath ?? string.Empty;
    }

    public async Task AddThumbnailAsync(string originPath, string thumbnailPath)
    {
        var cachedThumbnail = await _dbConnection.DBContext
            .Table<DBCachedThumbnail>()
            .Where(e => e.OriginPath == originPath)
            .FirstOrDefaultAsync();

        // Reusing a found row keeps its primary key, so InsertOrReplaceAsync replaces that row
        // instead of adding another for the same origin path.
        cachedThumbnail ??= new DBCachedThumbnail();
        cachedThumbnail.OriginPath = originPath;
        cachedThumbnail.ThumbnailPath = thumbnailPath;
        // Metadata is applied after both paths are set and before the write.
        MetadataUtils.ApplyMetadata(cachedThumbnail);

        await _dbConnection.DBContext.InsertOrReplaceAsync(cachedThumbnail);
    }

    public async Task DeleteThumbnailAsync(string originPath)
    {
        var cachedThumbnail = await _dbConnection.DBContext
            .Table<DBCachedThumbnail>()
            .Where(e => e.OriginPath == originPath)
            .FirstOrDefaultAsync();

        // Deleting an origin path with no cached row does nothing.
        if (cachedThumbnail != null)
        {
            await _dbConnection.DBContext.DeleteAsync(cachedThumbnail);
        }
    }
}
