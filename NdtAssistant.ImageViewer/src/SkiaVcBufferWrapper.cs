using System;
using System.Runtime.InteropServices;
using SkiaSharp;
using ObriTia.ImageHandling;
using ObriTia.ImageHandling.Primitives;

namespace BrariTia.NdtAssistant.ImageViewer
{
    /// <summary>
    /// Wrapper for VC image buffers which provides access to an <see cref="SKImage"/>. Note that
    /// this wrapper explicitly creates the SK image on call, because SK unfortunately creates a
    /// new image from the array on every call to AsImage().
    /// </summary>
    public class SkiaVcBufferWrapper<T> : IDisposable, IVCImageBuffer<T>, ICloneable where T : struct
    {
        private readonly IVCImageBuffer<T> _imageBuffer;
        private readonly SKImage _skImage;
        private GCHandle _gcHandle;

        public SkiaVcBufferWrapper(IVCImageBuffer<T> imageBuffer)
        {
            _imageBuffer = imageBuffer;

            // The pixel array is pinned for the wrapper's whole life because the SKImage reads
            // straight from its address; freeing the handle while the image is still drawn would
            // leave it pointing at memory the GC may move.
            _gcHandle = GCHandle.Alloc(_imageBuffer.AsArray(), GCHandleType.Pinned);

            // The colour mappers pack pixels as 0xAARRGGBB, which is BGRA in memory on every
            // platform.
            var imageInfo = new SKImageInfo(_imageBuffer.Width, _imageBuffer.Height, SKColorType.Bgra8888);
            // Row bytes are the stride in elements times the element size, e.g. a stride of 640
            // with a 4-byte T gives 2560 bytes per row.
            _skImage = SKImage.FromPixels(imageInfo, _gcHandle.AddrOfPinnedObject(), imageBuffer.Stride * Marshal.SizeOf<T>());

            // SK might return null on GDI exceptions. The image might be screwed, but does not
            // destroy the simulator.
            // ReSharper disable once RedundantNameQualifier
            if (_skImage is null)
            {
                // ReSharper disable once RedundantNameQualifier
                _skImage = SKImage.Create(new SKImageInfo(1, 1));
            }
        }

        public SKImage SkImage => _skImage;

        private void ReleaseUnmanagedResources()
        {
            // Free clears the handle, so a second Dispose finds it no longer allocated.
            if (_gcHandle.IsAllocated)
                _gcHandle.Free();
        }

        /// <summary>
        /// The handle is freed on both paths, since a pinned handle is not released by the GC,
        /// while the managed SKImage is only disposed from Dispose, not from the finalizer.
        /// </summary>
        private void Dispose(bool disposing)
        {
            ReleaseUnmanagedResources();

            if (disposing)
            {
                _skImage.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~SkiaVcBufferWrapper()
        {
            Dispose(false);
        }

        public int Height => _imageBuffer.Height;

        public T[] AsArray()
        {
            return _imageBuffer.AsArray();
        }

        public IVCImageBuffer<T> Clone()
        {
            return _imageBuffer.Clone();
        }

        public T GetPixelValue(int x, int y)
        {
            return _imageBuffer.GetPixelValue(x, y);
        }

        public T GetPixelValue(Point pos)
        {
            return _imageBuffer.GetPixelValue(pos);
        }

        public void SetPixelValue(int x, int y, T value)
        {
            _imageBuffer.SetPixelValue(x, y, value);
        }

        public void SetPixelValue(Point pos, T value)
        {
            _imageBuffer.SetPixelValue(pos, value);
        }

        public int Stride => _imageBuffer.Stride;

        public int Width => _imageBuffer.Width;

        object ICloneable.Clone()
        {
            return ((ICloneable) _imageBuffer).Clone();
        }
    }
}
