namespace ObriTia.ImageHandling.ImageOperations
{
    /// <summary>
    /// Operation that reads the source buffer and writes its result into the destination buffer.
    /// </summary>
    public interface ICopyingBufferOperation<TInputPixel, TOutputPixel>
        where TInputPixel : struct
        where TOutputPixel : struct
    {
        void Apply(IVCImageBuffer<TInputPixel> source, IVCImageBuffer<TOutputPixel> destination);
    }
}
