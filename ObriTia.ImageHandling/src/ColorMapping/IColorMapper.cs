namespace ObriTia.ImageHandling.ColorMapping
{
    /// <summary>
    /// Marks a mapper of input pixels to output colours; nothing calls a mapper through it.
    /// </summary>
    public interface IColorMapper<TInputPixel, TOutputPixel>
        where TInputPixel : struct
        where TOutputPixel : struct
    {
    }
}
