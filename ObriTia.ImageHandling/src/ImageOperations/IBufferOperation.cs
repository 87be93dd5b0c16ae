/*
 * Contract for an operation applied to an image buffer of a given pixel type.
 */
namespace ObriTia.ImageHandling.ImageOperations
{
    public interface IBufferOperation<TBuffer, TPixel>
        where TBuffer : IVCImageBuffer<TPixel>
        where TPixel : struct
    {
        void Apply(TBuffer imageBuffer);
    }
}
