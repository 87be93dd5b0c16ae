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
}
