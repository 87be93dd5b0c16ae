namespace ObriTia.ImageHandling.ImageLoading
{
    /// <summary>
    /// Loads an image file into a buffer of T pixels.
    /// </summary>
    public interface IImageLoader<T> where T : struct
    {
        IVCImageBuffer<T> Open(string filename);
    }
}
