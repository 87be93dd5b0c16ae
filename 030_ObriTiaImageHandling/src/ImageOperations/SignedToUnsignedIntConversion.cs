namespace ObriTia.ImageHandling.ImageOperations
{
    /// <summary>
    /// Shifts signed 16-bit data stored as ushort into unsigned order by subtracting 0x8000, which
    /// wraps modulo 65536.
    /// </summary>
    public class SignedToUnsignedIntConversion : IBufferOperation<IVCImageBuffer<ushort>, ushort>
    {
        public void Apply(IVCImageBuffer<ushort> imageBuffer)
        {
            var arr = imageBuffer.AsArray();

            var width = imageBuffer.Width;
            var height = imageBuffer.Height;
            var stride = imageBuffer.Stride;

            // Runs only when the sample shows no values below 0x7FFF.
            if (IsSigned(imageBuffer))
                for (var y = 0; y < height; y++)
                for (var x = 0; x < width; x++)
                {
                    var idx = x + y * stride;
                    // -32768 (0x8000) becomes 0, and -1 (0xFFFF) becomes 0x7FFF.
                    arr[idx] = (ushort)(arr[idx] - 0x8000);
                }
        }

        private bool IsSigned(IVCImageBuffer<ushort> imageBuffer)
        {
            var hist = GetHistogramSample(imageBuffer);
            for (var i = 0; i < 0x7FFF; i++)
                if (hist[i] != 0)
                    return false;
            return true;
        }

        private int[] GetHistogramSample(IVCImageBuffer<ushort> imageBuffer)
        {
            var nBins = 65536;
            var result = new int[nBins];
            var buff = imageBuffer.AsArray();
            // Samples every fourth array element, padding included, to reduce cost.
            for (var i = 0; i < buff.Length; i += 4)
            {
                var val = buff[i];
                result[val]++;
            }

            return result;
        }
    }
}
