using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.FileBrowser.Contracts;

namespace BrariTia.NdtAssistant.FileBrowser
{
    /// <summary>
    /// Plain file tree entries; a directory lists its children through the given function each
    /// time GetChildren is called.
    /// </summary>
    public abstract class ConcreteFileSystemEntry : IFileSystemEntry
    {
        public string Name { get; set; } = string.Empty;

        public string FullPath { get; set; } = string.Empty;

        public IDirectory Parent { get; set; }

        public class Directory : ConcreteFileSystemEntry, IDirectory
        {
            private readonly Func<IDirectory, IEnumerable<IFileSystemEntry>> _enumerateChildrenFunc;

            public Directory(Func<IDirectory, IEnumerable<IFileSystemEntry>> enumerateChildrenFunc)
            {
                _enumerateChildrenFunc = enumerateChildrenFunc;
            }

            public Task<IEnumerable<IFileSystemEntry>> GetChildren()
            {
                // Enumerated off the caller's thread, so a slow storage does not block the UI.
                return Task.Run(() => (IEnumerable<IFileSystemEntry>)_enumerateChildrenFunc(this).ToList());
            }
        }

        public class File : ConcreteFileSystemEntry, IFile
        {
        }

        public class ImageFile : File, IImageFile
        {
            public ILazyLoadableThumbnail Thumbnail { get; set; }
        }
    }
}
