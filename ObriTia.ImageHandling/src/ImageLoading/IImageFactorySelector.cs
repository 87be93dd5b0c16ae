namespace ObriTia.ImageHandling.ImageLoading
{
    /// <summary>
    /// Image factory that hands each file to the factory registered for its extension.
    /// </summary>
    public interface IImageFactorySelector : IImageFactory
    {
    }
}
