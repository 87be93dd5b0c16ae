/*
 * Stores a 2D grid of pixels row by row in one flat array, where each row takes Stride elements
 * and the first Width of them are pixels. Every accessor computes the index as x + y * Stride, and
 * only the array's own bounds are checked.
 */
using System;
using ObriTia.ImageHandling.Primitives;

namespace ObriTia.ImageHandling
{
    public class VCImageBuffer<T> : IVCImageBuffer<T>, ICloneable
        where T : struct
    {
        private T[] _buffer { get;  }
        
        public int Width { get; } 
        public int Height { get; }
        public int Stride { get; }

        public VCImageBuffer(int width, int height) : this(width, height, width)
        {
            
        }
        
        /// <summary>
        /// Allocates height * stride elements, so a 3-wide, 2-high buffer with stride 4 has 8 slots
        /// and pixel (2, 1) sits at index 6.
        /// </summary>
        public VCImageBuffer(int width, int height, int stride) : this(new T[height * stride], width, height, stride)
        {
        }

        /// <summary>
        /// Wraps the given array without copying it, so the caller and this buffer see each other's
        /// writes.
        /// </summary>
        public VCImageBuffer(T[] buffer, int width, int height, int stride)
        {
            Width = width;
            Height = height;
            Stride = stride;
            _buffer = buffer;
        }

        public T[] AsArray()
        {
            return _buffer;
        }

        public T GetPixelValue(int x, int y)
        {
            return _buffer[x + y * Stride];
        }

        public void SetPixelValue(int x, int y, T val)
        {
            _buffer[x + y * Stride] = val;
        }

        public void SetPixelValue(Point pos, T value)
        {
            SetPixelValue(pos.X, pos.Y, value);
        }

        public T GetPixelValue(Point pos)
        {
            return GetPixelValue(pos.X, pos.Y);
        }

        public IVCImageBuffer<T> Clone()
        {
            // Copies the array, so the clone's pixels change independently of this buffer's.
            return new VCImageBuffer<T>((T[])_buffer.Clone(), Width, Height, Stride);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
