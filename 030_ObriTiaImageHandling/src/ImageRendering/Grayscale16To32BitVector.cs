using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ObriTia.ImageHandling.ColorMapping;
using ObriTia.ImageHandling.ImageOperations;

namespace ObriTia.ImageHandling.ImageRendering
{
    /// <summary>
    /// Vector-based 16-to-32-bit grayscale mapper holding SIMD constants for clamping and channel
    /// packing.
    /// </summary>
    public class Grayscale16To32BitVector : IColorMapper<ushort, uint>, ICopyingBufferOperation<ushort, uint>
    {
        private class ThreadLocals
        {
        }

        private readonly Vector<int> _maxIntV = new Vector<int>(255);
        private readonly Vector<int> _minIntV = new Vector<int>(0);
        /// <summary>
        /// 65793 is 0x010101, which copies one byte value into all three colour channels when
        /// multiplied.
        /// </summary>
        private readonly Vector<int> _magicV = new Vector<int>(65793);
        /// <summary>
        /// Fully opaque alpha in the top byte.
        /// </summary>
        private readonly Vector<uint> _alphaV = new Vector<uint>(0xFF_00_00_00);

        private int _vSizeUshort = Vector<ushort>.Count;
        private int _vSizeUint = Vector<uint>.Count;

        private WindowLevel _windowLevel = WindowLevel.FullScale16Bit;

        public WindowLevel WindowLevel
        {
            get => _windowLevel;
            set => _windowLevel = value;
        }

        public bool IsInverted { get; set; }

        /// <summary>
        /// Same ramp as Linear16To32RgbGrayscaleLut, computed per pixel: gray is
        /// (value - Min) * 255 / (Max - Min), clamped to 0..255, and 255 minus that when inverted.
        /// </summary>
        public void Apply(IVCImageBuffer<ushort> source, IVCImageBuffer<uint> destination)
        {
            var srcArr = source.AsArray();
            var dstArr = destination.AsArray();
            var min = new Vector<float>(_windowLevel.Min);
            var scale = new Vector<float>((float) byte.MaxValue / (_windowLevel.Max - _windowLevel.Min));

            Parallel.For(0, source.Height, y =>
            {
                var srcPtr = y * source.Stride;
                var dstPtr = y * destination.Stride;
                var x = 0;
                for (; x <= source.Width - _vSizeUshort; x += _vSizeUshort)
                {
                    Vector.Widen(new Vector<ushort>(srcArr, srcPtr + x), out var low, out var high);
                    ToPixels(low, min, scale).CopyTo(dstArr, dstPtr + x);
                    ToPixels(high, min, scale).CopyTo(dstArr, dstPtr + x + _vSizeUint);
                }

                // The remaining pixels of the row, fewer than one vector, go through the same
                // arithmetic one by one.
                for (; x < source.Width; x++)
                    dstArr[dstPtr + x] = ToPixels(new Vector<uint>(srcArr[srcPtr + x]), min, scale)[0];
            });
        }

        private Vector<uint> ToPixels(Vector<uint> values, Vector<float> min, Vector<float> scale)
        {
            var gray = (Vector.ConvertToSingle(Vector.AsVectorInt32(values)) - min) * scale;
            if (IsInverted)
                gray = new Vector<float>(byte.MaxValue) - gray;

            var clamped = Vector.Min(Vector.Max(Vector.ConvertToInt32(gray), _minIntV), _maxIntV);
            return Vector.AsVectorUInt32(clamped * _magicV) | _alphaV;
        }
    }
}
