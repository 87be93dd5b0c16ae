namespace ObriTia.ImageHandling.ImageOperations
{
    /// <summary>
    /// Marks an operation that reads a source buffer and writes its result into a destination buffer;
    /// nothing calls an operation through it.
    /// </summary>
    public interface ICopyingBufferOperation<TInputPixel, TOutputPixel>
        where TInputPixel : struct
        where TOutputPixel : struct
    {
    }
}
