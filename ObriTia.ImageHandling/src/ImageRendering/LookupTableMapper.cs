/*
 * Converts 16-bit samples to 32-bit pixels by looking each sample up in a table. The table comes
 * from the supplied factory and is rebuilt only when the window bounds or the inversion flag
 * actually change, so assigning an equal value does no work. Grayscale16To32Bit supplies a factory
 * that builds a linear grayscale table.
 */
using System;
using System.Threading.Tasks;
using ObriTia.ImageHandling.ColorMapping;
using ObriTia.ImageHandling.ImageOperations;

namespace ObriTia.ImageHandling.ImageRendering
{
    public class LookupTableMapper : IColorMapper<ushort, uint>, ICopyingBufferOperation<ushort, uint>
    {
        protected readonly Func<WindowLevel, bool, Lut<ushort, uint>> LookupTableFactory;
        protected Lut<ushort, uint> Lut;
        private WindowLevel _windowLevel;
        private bool _isInverted;

        public WindowLevel WindowLevel
        {
            get => _windowLevel;
            set
            {
                // The incoming value is passed to the factory directly, because _windowLevel still
                // holds the old bounds until the next line.
                if (value.Min != _windowLevel.Min || value.Max != _windowLevel.Max)
                    Lut = LookupTableFactory(value, _isInverted);
                _windowLevel = value;
            }
        }

        public bool IsInverted
        {
            get => _isInverted;
            set
            {
                if (value != _isInverted)
                    Lut = LookupTableFactory(_windowLevel, value);
                _isInverted = value;
            }
        }

        public LookupTableMapper(Func<WindowLevel, bool, Lut<ushort, uint>> lookupTableFactory)
        {
            LookupTableFactory = lookupTableFactory;
            // Goes through the property: the default field has Min 0 and Max 0, which differs from
            // the full 0 to 65535 range, so this builds the first table.
            WindowLevel = WindowLevel.FullScale16Bit;
        }

        public void Apply(IVCImageBuffer<ushort> source, IVCImageBuffer<uint> destination)
        {
            var srcArr = source.AsArray();
            var dstArr = destination.AsArray();

            var height = source.Height;
            var width = source.Width;
            var srcStride = source.Stride;
            var dstStride = destination.Stride;

            // This bit is for when the entire source can be merged to a single loop
            if (srcStride == width && dstStride == width)
            {
                // For a 4-wide, 3-high image this covers indices 0 to 11, and every iteration
                // writes its own slot, so parallel iterations never write the same element.
                Parallel.For(0, height * width, ptr => dstArr[ptr] = Lut[srcArr[ptr]]);
                return;
            }

            // Padded rows run one per parallel iteration, and each buffer's own stride skips its
            // padding; the destination must be at least as large as the source, since only the
            // source's width and height are used.
            Parallel.For(0, height, y =>
            {
                for (var x = 0; x < width; x++)
                {
                    var srcPtr = y * srcStride + x;
                    var dstPtr = y * dstStride + x;
                    dstArr[dstPtr] = Lut[srcArr[srcPtr]];
                }
            });
        }
    }

    public class Grayscale16To32Bit : LookupTableMapper
    {
        public Grayscale16To32Bit()
            : base((l, i) => new Linear16To32RgbGrayscaleLut(l, i ? InversionMode.Inverting : InversionMode.NotInverting))
        { }
    }
}
