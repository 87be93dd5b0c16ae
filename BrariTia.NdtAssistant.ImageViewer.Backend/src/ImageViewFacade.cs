using System.Threading.Tasks;
using ObriTia.ImageHandling;
using ObriTia.ImageHandling.ImageLoading;
using BrariTia.NdtAssistant.ImageViewer.Backend.Contracts;

namespace BrariTia.NdtAssistant.ImageViewer.Backend
{
    /// <summary>
    /// Holds the current source image and the display buffer it is rendered into.
    /// </summary>
    public class ImageViewFacade : IImageViewFacade
    {
        private readonly RenderLock _renderLock;
        private readonly IImageFactory _imageFactory;
        /// <summary>
        /// Shared zero-sized buffer, so the first loaded image of any size gets a new buffer.
        /// </summary>
        private static readonly IVCImageBuffer<uint> NullBufferUint = new VCImageBuffer<uint>(0, 0);

        private IBaseImage _sourceImage;
        private IVCImageBuffer<uint> _viewBuffer;
        /// <summary>
        /// Never read.
        /// </summary>
        private bool _histogramDirty = true;

        /// <summary>
        /// Make sure we don't load an image and render it at the same time
        /// to avoid rendering the wrong image with the wrong buffer.
        /// </summary>

        public ImageViewFacade(IImageFactory imageFactory, RenderLock renderLock)
        {
            _imageFactory = imageFactory;
            _renderLock = renderLock;

            _viewBuffer = NullBufferUint;
            // Placeholders so Render works before any image or mapper is set.
            ColorMapper = new ColorMapping.FallbackColorMapper();
            _sourceImage = new NullImage();
        }

        public IColorMapper ColorMapper { get; set; }

        /// <summary>
        /// Load image from file.
        /// Loading can take some time and is therefore not a synchronous function. 
        /// </summary>
        /// <param name="path">Path to load from.</param>
        public async Task LoadImageFromFile(string path)
        {
            await Task.Run(() =>
            {
                using var renderLock = _renderLock.AcquireBlocking();
                _sourceImage = _imageFactory.Read(path);
                // Reallocates only on a size change, so images of equal size reuse the same
                // buffer.
                if ((_viewBuffer.Width != _sourceImage.Width || _viewBuffer.Height != _sourceImage.Height))
                {
                    _viewBuffer = new VCImageBuffer<uint>(_sourceImage.Width, _sourceImage.Height);
                }
            });
        }

        /// <summary>
        /// Render the buffer with the window level.
        /// </summary>
        public async Task Render()
        {
            // The pair is captured under the lock, so the event carries a matching image and
            // buffer even if a load follows.
            var (sourceImage, viewBuffer) = await Task.Run(() =>
            {
                using var renderLock = _renderLock.AcquireBlocking();
                // Nothing is mapped before an image is loaded, but the event is still raised.
                if (_sourceImage.GetType() == typeof(NullImage))
                {
                    return (_sourceImage, _viewBuffer);
                }

                ColorMapper.Map(_sourceImage, _viewBuffer);

                return (_sourceImage, _viewBuffer);
            });

            // Raised after the lock is released, on the awaiting context.
            RaiseImageRendered(sourceImage, viewBuffer);
        }


        private void RaiseImageRendered(IBaseImage sourceImage, IVCImageBuffer<uint> viewBuffer)
        {
            ImageRendered?.Invoke(this, new ImageUpdatedEventArgs(sourceImage, viewBuffer));
        }

        public event System.EventHandler<ImageUpdatedEventArgs> ImageRendered;
    }
}
