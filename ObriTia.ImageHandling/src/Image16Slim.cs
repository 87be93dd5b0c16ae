/*
 * Wraps one 16-bit image buffer to expose its size, the buffer itself and histograms built from
 * it, and to clone the image. GetBuffer hands out the live buffer, so edits made through it show
 * up in later histograms.
 */
using System;
using ObriTia.ImageHandling.ImageRendering;
using ObriTia.ImageHandling.Primitives;

namespace ObriTia.ImageHandling
{
    public class Image16Slim : IBaseImage<ushort>, IHasHistogram, ICloneable
    {
        protected IVCImageBuffer<ushort> _buffer;
                
        public Image16Slim(IVCImageBuffer<ushort> buffer)
        {
            _buffer = buffer;
        }

        /// <summary>
        /// Clones the buffer rather than sharing it, so the copy gets its own buffer instance.
        /// </summary>
        protected Image16Slim(Image16Slim other)
        {
            _buffer = other._buffer.Clone();
        }

        public int Height => _buffer.Height;
        public int Width => _buffer.Width;

        public IVCImageBuffer<ushort> GetBuffer()
        {
            return _buffer;
        }

        public Histogram GetHistogram(int bins)
        {
            return new Histogram(_buffer, bins);
        }

        public Histogram GetHistogram(Rectangle rectangle, int resolution)
        {
            return new Histogram(_buffer, rectangle, resolution);
        }

        public Image16Slim Clone()
        {
            return new Image16Slim(this);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
