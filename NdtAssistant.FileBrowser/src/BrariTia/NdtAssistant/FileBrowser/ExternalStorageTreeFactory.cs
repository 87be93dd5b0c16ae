/*
 * Reads the tree lazily: GetRootEntry builds only the root, and each directory lists its folder
 * from disk whenever its children are asked for, giving every subfolder the same kind of listing
 * closure over its own path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.FileBrowser.Contracts;

namespace BrariTia.NdtAssistant.FileBrowser
{
    /// <summary>
    /// Builds the file tree of a device folder; files the thumbnail factory can read become image
    /// files, all others plain files.
    /// </summary>
    public class ExternalStorageTreeFactory : IFileSystemTreeFactory
    {
        private readonly ILazyThumbnailFactory _thumbnailFactory;

        public ExternalStorageTreeFactory(ILazyThumbnailFactory thumbnailFactory)
        {
            _thumbnailFactory = thumbnailFactory;
        }

        public Task<IDirectory> GetRootEntry(string path)
        {
            // Created without a parent, since its parent is itself and exists only once this call
            // has made it.
            var root = CreateDirectory(path, null);
            // The root is its own parent, so going up stops here.
            root.Parent = root;

            return Task.FromResult<IDirectory>(root);
        }

        private ConcreteFileSystemEntry.Directory CreateDirectory(string path, IDirectory parent)
        {
            // The directory passes itself as self, so the children it lists get it as their
            // parent. Trimming the trailing separator makes "scans/" come out as "scans", not an
            // empty name.
            return new ConcreteFileSystemEntry.Directory(self => GetChildren(path, self))
            {
                Name = Path.GetFileName(Path.TrimEndingDirectorySeparator(path)),
                FullPath = path,
                Parent = parent
            };
        }

        private IEnumerable<IFileSystemEntry> GetChildren(string path, IDirectory directory)
        {
            // Folders come before files; each group is ordered by name.
            IEnumerable<IFileSystemEntry> directories = Directory.GetDirectories(path)
                .OrderBy(p => p, StringComparer.OrdinalIgnoreCase)
                .Select(p => CreateDirectory(p, directory));
            // Sorting full paths equals sorting names, as all share this folder's prefix; a
            // missing or unreadable folder makes these calls throw.
            IEnumerable<IFileSystemEntry> files = Directory.GetFiles(path)
                .OrderBy(p => p, StringComparer.OrdinalIgnoreCase)
                .Select(p => CreateFile(p, directory));

            return directories.Concat(files);
        }

        private IFileSystemEntry CreateFile(string path, IDirectory parent)
        {
            // The factory is called for every file each time a folder is listed; the type of its
            // answer decides the entry kind.
            var thumbnail = _thumbnailFactory.GetThumbnail(path);
            if (thumbnail is NullThumbnail)
            {
                return new ConcreteFileSystemEntry.File { Name = Path.GetFileName(path), FullPath = path, Parent = parent };
            }

            return new ConcreteFileSystemEntry.ImageFile { Name = Path.GetFileName(path), FullPath = path, Parent = parent, Thumbnail = thumbnail };
        }
    }
}
