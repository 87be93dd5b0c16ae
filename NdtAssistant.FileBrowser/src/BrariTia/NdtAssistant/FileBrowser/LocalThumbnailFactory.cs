/*
 * Chooses lazy thumbnails by file extension. Paths whose lower-cased extension the thumbnail
 * source lists get a DelegateThumbnail, which reads the image only when LoadAsync runs. Every
 * other path gets a NullThumbnail, which stays unloaded with an empty buffer.
 */
using System.IO;
using System.Linq;
using ObriTia.ImageHandling;
using BrariTia.NdtAssistant.FileBrowser.Contracts;
using BrariTia.NdtAssistant.ImageViewer.Backend.Contracts;

namespace BrariTia.NdtAssistant.FileBrowser
{
    public class LocalThumbnailFactory : ILazyThumbnailFactory
    {
        private readonly IThumbnailSource _thumbnailSource;

        public LocalThumbnailFactory(IThumbnailSource thumbnailSource)
        {
            _thumbnailSource = thumbnailSource;
        }

        public ILazyLoadableThumbnail GetThumbnail(string path)
        {
            // Path.GetExtension keeps the leading dot, so "scan.PNG" is checked as ".png" against
            // the supported list.
            if (_thumbnailSource.GetSupportedExtensions().Contains(Path.GetExtension(path).ToLowerInvariant()))
                return new DelegateThumbnail(() => _thumbnailSource.ReadThumbnail(path));
            else
                return new NullThumbnail();
        }
    }

    internal class NullThumbnail : BrariTia.NdtAssistant.Foundation.NotificationObject, ILazyLoadableThumbnail
    {
        /// <summary>
        /// Has no setter and is never assigned, so it stays false and views keep showing a
        /// placeholder.
        /// </summary>
        public bool IsLoaded { get; }

        public System.Threading.Tasks.Task LoadAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public IVCImageBuffer<uint> Thumbnail { get; } = new VCImageBuffer<uint>(0, 0);
    }

    internal class DelegateThumbnail : BrariTia.NdtAssistant.Foundation.NotificationObject, ILazyLoadableThumbnail
    {
        private readonly object _lock = new object();
        private readonly System.Func<IVCImageBuffer<uint>> _loadFunc;

        private IVCImageBuffer<uint> _thumbnail;

        public DelegateThumbnail(System.Func<IVCImageBuffer<uint>> loadFunc)
        {
            _loadFunc = loadFunc;
        }

        public bool IsLoaded { get; private set; }

        public IVCImageBuffer<uint> Thumbnail
        {
            get => _thumbnail;
            private set
            {
                _thumbnail = value;
            }
        }

        public async System.Threading.Tasks.Task LoadAsync()
        {
            await System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    // The lock makes concurrent LoadAsync calls run the loader at most once after
                    // a success. If the loader throws, IsLoaded stays false and the next call
                    // retries.
                    lock (_lock)
                    {
                        if (!IsLoaded)
                        {
                            Thumbnail = _loadFunc();
                            IsLoaded = true;
                        }
                    }

                    // Raised outside the lock on the pool thread after every call that does not
                    // throw, including calls that found the thumbnail already loaded.
                    OnPropertyChanged(nameof(Thumbnail));
                }
                catch (System.Exception)
                {
                    System.Diagnostics.Debugger.Log(0, string.Empty, $"[{this.GetType().Name}] Loading thumbnail failed.");
                }
            });
        }
    }
}
