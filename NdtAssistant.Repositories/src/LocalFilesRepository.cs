/*
 * Stores a tree of directories and image files in SQLite, where each entry points to its parent by
 * ParentDirectoryId and a null parent means the root level. Deletion is soft: MoveToGarbageAsync
 * marks the row with DatabaseAction.Delete, and only the folder listing hides marked rows.
 * Listings put directories before files, each group sorted by name.
 */
using BrariTia.NdtAssistant.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.EntityAccess;
using BrariTia.NdtAssistant.ImageLibrary;
using BrariTia.NdtAssistant.Entities.ImageLibrary;
using ObriTia.ImageHandling;
using SQLite;

namespace NdtAssistant.Repositories;

public class LocalFilesRepository : ILocalFilesRepository
{
    private readonly DatabaseConnectionProvider _dbConnection;

    public LocalFilesRepository(DatabaseConnectionProvider dbConnection)
    {
        _dbConnection = dbConnection;
    }

    public async Task<IReadOnlyList<IDBFileSystemEntry>> GetRootContentsAsync()
    {
        // Root entries are the ones whose ParentDirectoryId is null.
        return await GetContentsAsync(null);
    }

    /// <summary>
    /// Example: a folder holding directories "b" and "a" and file "c" yields a, b, c, because
    /// directories are added before files.
    /// </summary>
    public async Task<IReadOnlyList<IDBFileSystemEntry>> GetContentsAsync(Guid? directoryId)
    {
        var contents = new List<IDBFileSystemEntry>();

        // Entries marked Delete are hidden, directories and files alike.
        var dirs = await _dbConnection.DBContext.Table<DBDirectory>()
            .Where(dir => dir.Action != DatabaseAction.Delete &&
                          dir.ParentDirectoryId == directoryId)
            .OrderBy(dir => dir.Name)
            .ToArrayAsync();

        var files = await _dbConnection.DBContext.Table<DBImageFile>()
            .Where(file => file.Action != DatabaseAction.Delete &&
                           file.ParentDirectoryId == directoryId)
            .OrderBy(file => file.Name)
            .ToArrayAsync();

        contents.AddRange(dirs);
        contents.AddRange(files);

        return contents;
    }

    public async Task SaveAsync<T>(T entry)
        where T : DatabaseModel, IDBFileSystemEntry
    {
        MetadataUtils.ApplyMetadata(entry);
        await _dbConnection.DBContext.InsertOrReplaceAsync(entry);
    }

    /// <summary>
    /// The row stays in the table, and GetEntryByIdAsync still finds it, since that lookup does not
    /// filter on Action.
    /// </summary>
    public async Task MoveToGarbageAsync<T>(T entry)
        where T : DatabaseModel, IDBFileSystemEntry
    {
        MetadataUtils.ApplyMetadata(entry);
        // Set after ApplyMetadata so the Delete mark is what gets saved.
        entry.Action = DatabaseAction.Delete;

        await _dbConnection.DBContext.InsertOrReplaceAsync(entry);
    }

    /// <summary>
    /// Image files are searched first, then directories; an id matching neither reaches
    /// Verify.AssertNotNull with a null result.
    /// </summary>
    public async Task<IDBFileSystemEntry> GetEntryByIdAsync(Guid entryId)
    {
        IDBFileSystemEntry result = await _dbConnection.DBContext
            .Table<DBImageFile>()
            .FirstOrDefaultAsync(e => e.Id == entryId);

        if (result == null)
        {
            result = await _dbConnection.DBContext
                .Table<DBDirectory>()
                .FirstOrDefaultAsync(e => e.Id == entryId);
        }

        Verify.AssertNotNull(result, nameof(result));

        return result;
    }

    /// <summary>
    /// Each call inserts a new row with a fresh Guid, so two calls with the same name and parent
    /// give two folders.
    /// </summary>
    public async Task CreateNewFolderAsync(string name, Guid? parentFolder)
    {
        var directory = new DBDirectory()
        {
            Id = Guid.NewGuid(),
            Name = name,
            ParentDirectoryId = parentFolder,
        };
        await _dbConnection.DBContext.InsertAsync(directory);
    }
}
