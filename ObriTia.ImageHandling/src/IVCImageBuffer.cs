using System;
using ObriTia.ImageHandling.Primitives;

namespace ObriTia.ImageHandling
{
    /// <summary>
    /// Base interface that all image buffers should implement.
    /// </summary>
    public interface IVCImageBuffer<T> : ICloneable where T : struct
    {
        int Height { get; }
        /// <summary>
        /// Stride is kept apart from Width, so row starts in the raw array are reached through
        /// Stride.
        /// </summary>
        int Stride { get; }
        int Width { get; }

        T GetPixelValue(int x, int y);

        T GetPixelValue(Point pos);

        /// <summary>
        /// Gives full access to the underlying array. To be able to edit the pixel data
        /// </summary>
        /// <returns>Buffer as a primitive array</returns>
        T[] AsArray();

        /// <summary>
        /// Typed clone alongside ICloneable.Clone, which returns object.
        /// </summary>
        IVCImageBuffer<T> Clone();

        void SetPixelValue(int x, int y, T value);
        void SetPixelValue(Point pos, T value);
    }
}
