/*
 * Holds constant vectors and lane counts for a ushort-to-uint colour mapper. Each constant is
 * repeated in every lane of a hardware-sized Vector<T>, and the window level starts at the full
 * 16-bit range.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ObriTia.ImageHandling.ColorMapping;
using ObriTia.ImageHandling.ImageOperations;

namespace ObriTia.ImageHandling.ImageRendering
{
    public class Grayscale16To32BitVector : IColorMapper<ushort, uint>, ICopyingBufferOperation<ushort, uint>
    {
        private class ThreadLocals
        {
        }

        private readonly Vector<int> _maxIntV = new Vector<int>(255);
        private readonly Vector<int> _minIntV = new Vector<int>(0);
        private readonly Vector<int> _magicV = new Vector<int>(65793);
        private readonly Vector<uint> _alphaV = new Vector<uint>(0xFF_00_00_00);

        /// <summary>
        /// Vector&lt;ushort&gt; always has twice as many lanes as Vector&lt;uint&gt;; with 128-bit
        /// vectors these counts are 8 and 4.
        /// </summary>
        private int _vSizeUshort = Vector<ushort>.Count;
        private int _vSizeUint = Vector<uint>.Count;

        private WindowLevel _windowLevel = WindowLevel.FullScale16Bit;
    }
}
