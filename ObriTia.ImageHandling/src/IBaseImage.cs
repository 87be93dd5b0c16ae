namespace ObriTia.ImageHandling
{
    /// <summary>
    /// Size in pixels shared by all images.
    /// </summary>
    public interface IBaseImage
    {
        int Height { get; }
        int Width { get; }
    }

    /// <summary>
    /// Image whose pixels of type T are held in a buffer.
    /// </summary>
    public interface IBaseImage<T> : IBaseImage where T : struct
    {
        IVCImageBuffer<T> GetBuffer();
    }
}
