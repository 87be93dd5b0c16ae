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

            // Callers apply it only to data known to be signed (e.g. from the file's sample format).
            for (var y = 0; y < height; y++)
            for (var x = 0; x < width; x++)
            {
                var idx = x + y * stride;
                // -32768 (0x8000) becomes 0, and -1 (0xFFFF) becomes 0x7FFF.
                arr[idx] = (ushort)(arr[idx] - 0x8000);
            }
        }
    }
}
