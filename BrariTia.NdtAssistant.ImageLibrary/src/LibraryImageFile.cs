/*
 * A file-browser image entry holding name, path, parent, size and a lazily loaded thumbnail, all
 * filled in through internal setters.
 */
using BrariTia.NdtAssistant.FileBrowser.Contracts;

namespace BrariTia.NdtAssistant.ImageLibrary {
    public class LibraryImageFile : IImageFile {
        public IDirectory Parent { get; internal set; }

        public string Name { get; internal set; }

        public string FullPath { get; internal set; }

        internal long Size { set => size = value; }

        public ILazyLoadableThumbnail Thumbnail { get; internal set; }

        #region Fields

        private long size;

        #endregion
    }
}
