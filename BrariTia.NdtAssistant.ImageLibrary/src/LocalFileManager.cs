/*
 * Maps the repository's library records onto the file-browser tree: directory records become
 * LibraryFolder entries whose children are fetched again on each request, and image records become
 * LibraryImageFile entries pointing at files under the base path. GetRootEntry builds the root
 * once, eagerly. Imports copy the file under a generated name before saving its record, while
 * rename, move and garbage work on records through the repository.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.Entities;
using BrariTia.NdtAssistant.Entities.ImageLibrary;
using BrariTia.NdtAssistant.FileBrowser.Contracts;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.Multiplatform.FileSystem;

namespace BrariTia.NdtAssistant.ImageLibrary {
    public class LocalFileManager : IFileSystemTreeFactory {
        private readonly string _basePath;
        private readonly ILocalFilesRepository _filesRepository;
        private readonly ILazyThumbnailFactory _thumbnailFactory;
        private readonly string _libraryFolder = "userImages";

        public LocalFileManager(ILocalFilesRepository filesRepository,
            ILazyThumbnailFactory thumbnailFactory,
            IStoragePathProvider pathProvider) {
            // Image files live in the userImages subfolder of the platform library path, and every
            // stored or looked-up file is resolved against this base.
            this._basePath = Path.Combine(pathProvider.GetLibraryPath(), this._libraryFolder);
            this._filesRepository = filesRepository;
            _thumbnailFactory = thumbnailFactory;
        }

        /// <summary>
        /// Here basePath is used as given for storing and resolving files, with libraryFolder not
        /// appended to it.
        /// </summary>
        public LocalFileManager(string basePath,
            string libraryFolder,
            ILocalFilesRepository filesRepository,
            ILazyThumbnailFactory thumbnailFactory) {
            this._basePath = basePath;
            _libraryFolder = libraryFolder;
            _filesRepository = filesRepository;
            _thumbnailFactory = thumbnailFactory;
        }

        /// <summary>
        /// Records keep only the generated file name, so the location depends on this manager's
        /// base path.
        /// </summary>
        public string GetAbsolutePath(DBImageFile imageFile) {
            return Path.Combine(this._basePath, imageFile.FileName);
        }

        public async Task<IDirectory> GetRootEntry(string path) {
            List<IFileSystemEntry> subEntries = new List<IFileSystemEntry>();
            // The lambda returns the captured list, which is filled below once the children exist,
            // so they can take this root as parent; the root's children are fixed at this call.
            LibraryFolder directory = new LibraryFolder(async _ => subEntries) {
                Name = "Library",
                FullPath = "category://"
            };
            // The root is its own parent, so walking up the Parent chain ends at an entry pointing
            // to itself, not at null.
            directory.Parent = directory;

            IReadOnlyList<IDBFileSystemEntry> contents = await this._filesRepository.GetRootContentsAsync();
            // The repository leaves out entries marked for garbage; directories come first, each
            // group sorted by name.
            IEnumerable<IDirectory> directories = contents.Where(e => e is DBDirectory).OrderBy(e => e.Name)
                .Select(e => this.GetDirectoryEntry((DBDirectory) e, directory));
            IEnumerable<IImageFile> files = contents.Where(e => e is DBImageFile).OrderBy(e => e.Name)
                .Select(e => this.GetImageFileEntry((DBImageFile) e, directory));

            // The lazy Where/Select chains run here, once, so sizes and thumbnails for root images
            // are read during this call.
            subEntries.AddRange(directories.Concat<IFileSystemEntry>(files));

            return directory;
        }

        public async Task CopyFileToLibrary(string sourcePath, Guid? parentDirectory) {
            Verify.Assert(File.Exists(sourcePath), "File \"" + sourcePath + "\" does not exsist.");
            Guid fileId = Guid.NewGuid();
            // The new id as 32 hex digits without dashes plus the lowercased extension: "Scan.JPG"
            // is stored as that id followed by ".jpg", while Name keeps "Scan.JPG".
            string fileName =
                $"{fileId:N}{Path.GetExtension(sourcePath).ToLowerInvariant()}";

            Directory.CreateDirectory(_basePath);
            // The copy finishes before the record is saved, so a failed copy leaves no record
            // pointing at a missing file.
            await Task.Run(() => File.Copy(sourcePath, Path.Combine(_basePath, fileName)));

            DBImageFile file = new DBImageFile {
                Id = fileId,
                Name = Path.GetFileName(sourcePath),
                FileName = fileName,
                ParentDirectoryId = parentDirectory
            };

            await _filesRepository.SaveAsync(file);
        }

        private async Task<IEnumerable<IFileSystemEntry>> GetSubEntries(DBDirectory dbDirectory, IDirectory directory) {
            IReadOnlyList<IDBFileSystemEntry> contents = await this._filesRepository.GetContentsAsync(dbDirectory.Id);
            IEnumerable<IDirectory> directories = contents.OfType<DBDirectory>()
                .Where(d => d.Action != DatabaseAction.Delete).OrderBy(d => d.Name)
                .Select(d => this.GetDirectoryEntry(d, directory));
            IEnumerable<IImageFile> files = contents.OfType<DBImageFile>()
                .Where(f => f.Action != DatabaseAction.Delete).OrderBy(f => f.Name)
                .Select(f => this.GetImageFileEntry(f, directory));

            // The result is lazy, so each enumeration rebuilds the entries from the fetched
            // contents, reading file sizes and creating thumbnails again.
            return directories.Concat<IFileSystemEntry>(files);
        }

        private IImageFile GetImageFileEntry(DBImageFile dbImageFile, IDirectory containingDirectory) {
            var absolutePath = GetAbsolutePath(dbImageFile);

            return new LibraryImageFile() {
                Name = dbImageFile.Name,
                FullPath = absolutePath,
                Parent = containingDirectory,
                Size = new FileInfo(absolutePath).Length,
                Thumbnail = _thumbnailFactory.GetThumbnail(absolutePath)
            };
        }

        /// <summary>
        /// Folder paths use the category scheme with the record id in N format, so folders sharing
        /// a name still get distinct paths.
        /// </summary>
        private IDirectory GetDirectoryEntry(DBDirectory dbDirectory, IDirectory parent) {
            // Sub-entries are read from the database on every GetChildren call, so changes show up
            // without reloading.
            return new LibraryFolder(folder => this.GetSubEntries(dbDirectory, folder)) {
                FullPath = $"category://{dbDirectory.Id:N}",
                Name = dbDirectory.Name,
                Parent = parent
            };
        }

        /// <summary>
        /// Only the record changes; the stored file keeps its generated name.
        /// </summary>
        public async Task RenameEntry<T>(T entry, string name) where T : DatabaseModel, IDBFileSystemEntry {
            entry.Name = name;
            await _filesRepository.SaveAsync(entry);
        }

        /// <summary>
        /// The entry is changed in place before saving, so the caller's object shows the new parent
        /// even if saving fails.
        /// </summary>
        public async Task MoveEntry<T>(T entry, Guid? newParent) where T : DatabaseModel, IDBFileSystemEntry {
            entry.ParentDirectoryId = newParent;
            await _filesRepository.SaveAsync(entry);
        }

        public async Task MoveEntryToGarbageAsync<T>(T entry)
            where T : DatabaseModel, IDBFileSystemEntry {
            await _filesRepository.MoveToGarbageAsync(entry);
        }
    }
}
