/*
 * Counts the pixel values inside a rectangle of a 16-bit buffer into a fixed number of bins. Every
 * public constructor ends in the four-argument one. That constructor sizes the count array, stores
 * the bin-to-value slope, then scans the buffer. Each value is scaled by nBins over the type's
 * maximum and truncated to a bin index, and EstimateOriginalValue applies the inverse scale.
 */
using ObriTia.ImageHandling.Primitives;

namespace ObriTia.ImageHandling
{
    public class Histogram
    {
        private float _slope;
        /// <summary>
        /// Holds nBins + 1 counts, because the top sample value scales to about nBins itself and
        /// needs a slot past the last regular bin.
        /// </summary>
        private readonly int[] _histogram;

        /// <summary>
        /// Has one slot and a zero slope, so EstimateOriginalValue returns 0 for it; each read
        /// builds a new instance.
        /// </summary>
        public static Histogram Empty => new Histogram(0);

        public Histogram(IVCImageBuffer<ushort> imageBuffer)
            : this(imageBuffer, new Rectangle(0, 0, imageBuffer.Width, imageBuffer.Height), 65536)
        {
        }

        public Histogram(IVCImageBuffer<ushort> imageBuffer, int nBins)
            : this(imageBuffer, new Rectangle(0, 0, imageBuffer.Width, imageBuffer.Height), nBins)
        {
        }

        public Histogram(IVCImageBuffer<ushort> imageBuffer, Rectangle constraints)
            : this(imageBuffer, constraints, 65536)
        {
        }

        public Histogram(IVCImageBuffer<ushort> imageBuffer, Rectangle constraints, int nBins)
            : this(imageBuffer, constraints, nBins, 1)
        {
        }

        public Histogram(IVCImageBuffer<ushort> imageBuffer, Rectangle constraints, int nBins, int lineIncrement)
        {
            _histogram = new int[nBins+1];
            _slope = EstimateSlope(imageBuffer, nBins);
            FillFromBuffer(imageBuffer, constraints, nBins, lineIncrement);
        }

        private Histogram(int nBins)
        {
            _histogram = new int[nBins+1];
        }

        public int this[int index] => _histogram[index];

        public int Length => _histogram.Length;

        public int[] AsArray()
        {
            return _histogram;
        }

        public int EstimateOriginalValue(int binnedValue)
        {
            // Example: with 256 bins the slope is 65535 / 256 = 255.996, so bin 128 maps back to
            // 32767.5, truncated to 32767.
            return (int)(binnedValue * _slope);
        }

        private void FillFromBuffer<T>(IVCImageBuffer<T> imageBuffer, Rectangle constraints, int nBins, int lineIncrement) where T : struct, System.IConvertible
        {
            var arr = imageBuffer.AsArray();
            var stride = imageBuffer.Stride;

            var roiHeight = constraints.Height;
            var roiWidth = constraints.Width;

            var xStart = constraints.X;
            var yStart = constraints.Y;

            var maxVal = GenericArithmetic.GenericMath.GetMaxValue<T>();
            var input = (float) maxVal;
            var output = (float) nBins;

            var slope = output / input;

            // Bounds are checked against Width rather than Stride, and before any counting, so a
            // rectangle past the edge throws a plain Exception with nothing counted.
            Verify.Assert(0 <= yStart && yStart + roiHeight <= imageBuffer.Height,
                "Constraining rectangle exceeds bounds of image buffer.");
            Verify.Assert(0 <= xStart && xStart + roiWidth <= imageBuffer.Width,
                "Constraining rectangle exceeds bounds of image buffer.");

            // lineIncrement must be positive; a value of 2 samples every other row, while every
            // column of each sampled row is counted.
            for (var y = yStart; y < yStart + roiHeight; y += lineIncrement)
                for (var x = xStart; x < xStart + roiWidth; x++)
                {
                    var val = arr[y * stride + x].ToSingle(null);
                    // Example with 256 bins: the slope is 256 / 65535, so a value of 32768 gives
                    // 128.002, truncated to bin 128.
                    var binned = (int) (slope * val);
                    _histogram[binned]++;
                }
        }

        private float EstimateSlope<T>(IVCImageBuffer<T> buffer, int nBins) 
            where T : struct, System.IConvertible
        {
            return (float) GenericArithmetic.GenericMath.GetMaxValue<T>() / nBins;
        }
    }
}
