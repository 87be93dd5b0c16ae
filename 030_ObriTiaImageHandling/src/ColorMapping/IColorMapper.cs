namespace ObriTia.ImageHandling.ColorMapping
{
    /// <summary>
    /// Maps input pixels to output colours over a window of input values, optionally inverted.
    /// </summary>
    public interface IColorMapper<TInputPixel, TOutputPixel>
        where TInputPixel : struct
        where TOutputPixel : struct
    {
        WindowLevel WindowLevel { get; set; }
        bool IsInverted { get; set; }
    }
}
