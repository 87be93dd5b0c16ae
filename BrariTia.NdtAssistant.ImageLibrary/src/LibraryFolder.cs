/*
 * A file-browser directory whose children come from a delegate given at construction, with its
 * name, path and parent set by code in this assembly.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.FileBrowser.Contracts;

namespace BrariTia.NdtAssistant.ImageLibrary {
    public class LibraryFolder : IDirectory {
        private readonly Func<IDirectory,Task<IEnumerable<IFileSystemEntry>>> _enumerateChildrenFunc;

        public LibraryFolder(Func<IDirectory, Task<IEnumerable<IFileSystemEntry>>> enumerateChildrenFunc) {
            this._enumerateChildrenFunc = enumerateChildrenFunc;
        }

        public IDirectory Parent { get; internal set; }

        public string Name { get; internal set; }

        public string FullPath { get; internal set; }

        /// <summary>
        /// The delegate receives this folder, so the entries it builds can take it as their parent.
        /// </summary>
        public async Task<IEnumerable<IFileSystemEntry>> GetChildren() {
            return await _enumerateChildrenFunc(this);
        }
    }
}
